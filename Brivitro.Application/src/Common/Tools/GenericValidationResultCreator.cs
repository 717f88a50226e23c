using System.Linq;
using System.Reflection;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Common.Tools;

/// <summary>
/// Builds a failed result of the pipeline's response type (Result or Result&lt;T&gt;) from the errors
/// that a validator or an authorizer reported, so the handler is not called.
/// </summary>
public static class GenericValidationResultCreator
{
    public static TResponse CreateFailureValidationResult<TResponse>(ApplicationError[] errors)
        where TResponse : Result
    {
        if (typeof(TResponse) == typeof(Result))
        {
            return (TResponse)Result.Failure(errors);
        }

        // Result<T>.Failure(IEnumerable<ApplicationError>) of the closed generic response type.
        MethodInfo failure = typeof(TResponse)
            .GetMethods(BindingFlags.Public | BindingFlags.Static)
            .First(method => method.Name == nameof(Result.Failure)
                             && method.GetParameters().Length == 1
                             && method.GetParameters()[0].ParameterType == typeof(IEnumerable<ApplicationError>));

        return (TResponse)failure.Invoke(null, new object[] { errors });
    }
}
