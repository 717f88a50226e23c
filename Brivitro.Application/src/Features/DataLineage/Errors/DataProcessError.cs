/*
 * Holds a shared error value for a data process lookup that finds nothing.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.DataLineage.Errors;

public static class DataProcessError
{
    public static readonly ApplicationError notFound = new ApplicationError(Code: "NOT_FOUND", Description: "Data process not found.");
}
