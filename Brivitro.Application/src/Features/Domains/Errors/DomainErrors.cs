/*
 * Shared domain errors. notFound supplies the code and message used by the validators' existence
 * checks and by the handlers' failure results.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Domains.Errors;

public static class DomainErrors
{
    public static readonly ApplicationError notFound = new ApplicationError(
        Code: "NOT_FOUND",
        Description: $"Domain not found."
    );
    
    public static readonly ApplicationError deleteError = new ApplicationError(
        Code: "DELETE_ERROR",
        Description: $"Error while deleting domain."
    );
}
