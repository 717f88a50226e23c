/*
 * Checks that the object selected from the request is viewable, using IAssetViewableCalculator. A
 * false answer becomes a HAS_NOT_PERMISSIONS error with an empty detail.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Common.MediatorAuthorizer.Validators;

public class ViewableValidator<TRequest>(PermissionRule<TRequest> rule) : IPermissionValidator<TRequest>
{
    public async Task<Result> ValidateAsync(TRequest request, IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
    {
        // Needs a rule built with a selector, as RequireFor creates.
        var objectWithId = await rule.ObjectIdWithTypeSelector!.Invoke(request);
        var visibilityChecker = serviceProvider.GetRequiredService<IAssetViewableCalculator>();

        // Unlike the role and visibility checks, the raw type string is passed on unconverted, and
        // no role is involved.
        var isVisibility = await visibilityChecker.IsAssetViewable(objectWithId.ObjectType, objectWithId.ObjectId, cancellationToken);

        return isVisibility
            ? Result.Success()
            : Result.Failure(new ApplicationError("HAS_NOT_PERMISSIONS", string.Empty));
    }
}
