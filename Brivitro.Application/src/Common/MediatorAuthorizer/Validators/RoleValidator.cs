/*
 * Checks a role action against one specific object. The rule's selector pulls the object id and
 * type from the request, and the visibility calculator decides whether that role may act on the
 * object. A false answer becomes a HAS_NOT_PERMISSIONS error with an empty detail.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Common.MediatorAuthorizer.Validators;

public class RoleValidator<TRequest>(PermissionRule<TRequest> rule, RoleActionType.RoleAction role) : IPermissionValidator<TRequest>
{
    public async Task<Result> ValidateAsync(TRequest request, IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
    {
        // Needs a rule built with a selector, as RequireFor creates.
        var objectWithId = await rule.ObjectIdWithTypeSelector!.Invoke(request);
        var visibilityChecker = serviceProvider.GetRequiredService<IAssetVisibilityCalculator>();

        // If StringToType returns null for the type string, .Value throws instead of producing a
        // failed result.
        var isVisibility = await visibilityChecker.CheckVisibility(SharedObjectTypeEnum.StringToType(objectWithId.ObjectType)!.Value, objectWithId.ObjectId, role, cancellationToken);

        return isVisibility
            ? Result.Success()
            : Result.Failure(new ApplicationError("HAS_NOT_PERMISSIONS", string.Empty));
    }
}
