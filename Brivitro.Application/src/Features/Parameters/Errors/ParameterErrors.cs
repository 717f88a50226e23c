/*
 * Defines the shared NOT_FOUND application error for a parameter that cannot be found.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Parameters.Errors;

public static class ParameterErrors
{
    public static readonly ApplicationError notFound = new("NOT_FOUND", "Parameter not found.");
}
