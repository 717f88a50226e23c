/*
 * Checks one request against permission rules, pulling dependencies from the service provider and
 * reporting the outcome as a Result.
 */
using Brivitro.Persistence.Common.Models;
using System.Threading;

namespace Brivitro.Application.Common.MediatorAuthorizer.Validators;
public interface IPermissionValidator<TRequest>
{
    Task<Result> ValidateAsync(TRequest request, IServiceProvider serviceProvider, CancellationToken cancellationToken = default);
}
