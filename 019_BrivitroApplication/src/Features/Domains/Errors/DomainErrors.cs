using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Domains.Errors;

public static class DomainErrors
{
    public static readonly ApplicationError notFound = new ApplicationError(
        code: "NOT_FOUND",
        description: $"Domain not found."
    );
    
    public static readonly ApplicationError deleteError = new ApplicationError(
        code: "DELETE_ERROR",
        description: $"Error while deleting domain."
    );
}
