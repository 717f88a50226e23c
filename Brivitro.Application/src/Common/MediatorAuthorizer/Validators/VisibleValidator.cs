/*
 * Checks that the object selected from the request is visible. It uses the same calculator as
 * RoleValidator, but through the overload that takes no role action. A false answer becomes a
 * HAS_NOT_PERMISSIONS error with an empty detail.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Common.MediatorAuthorizer.Validators;

public class VisibleValidator<TRequest>(PermissionRule<TRequest> rule) : IPermissionValidator<TRequest>
{
    public async Task<Result> ValidateAsync(TRequest request, IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
    {
        // Needs a rule built with a selector, as RequireFor creates.
        var objectWithId = await rule.ObjectIdWithTypeSelector!.Invoke(request);
        var visibilityChecker = serviceProvider.GetRequiredService<IAssetVisibilityCalculator>();

        // If StringToType returns null for the type string, .Value throws instead of producing a
        // failed result.
        var isVisibility = await visibilityChecker.CheckVisibility(SharedObjectTypeEnum.StringToType(objectWithId.ObjectType)!.Value, objectWithId.ObjectId, cancellationToken);

        return isVisibility
            ? Result.Success()
            : Result.Failure(new ApplicationError("HAS_NOT_PERMISSIONS", string.Empty));
    }
}
