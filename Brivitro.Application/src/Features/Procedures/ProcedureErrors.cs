/*
 * Holds the shared error returned when a procedure cannot be found.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Procedures;

public static class ProcedureErrors
{
    public static readonly ApplicationError notFound = new ("NOT_FOUND", "Procedure not found.");
}
