/*
 * Checks that the current user's global permissions grant one role action. The permissions come
 * from a repository resolved from the given service provider. The request itself is not inspected.
 * On failure, each role the checker reports as unpermitted becomes its own HAS_NOT_PERMISSIONS
 * error, carrying that role's name as text.
 */
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Application.Common.MediatorAuthorizer.Validators;

public class GlobalRoleValidator<TRequest>(RoleAction role) : IPermissionValidator<TRequest>
{
    public async Task<Result> ValidateAsync(TRequest request, IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
    {
        var permissionsRepository = serviceProvider.GetRequiredService<IGlobalPermissionsRepository>();
        // The repository call starts here and is awaited inside the checker call below.
        var hasPermissions = permissionsRepository.GetByCurrentUserAsync(cancellationToken);

        (var isPermission, var unpermittedRoles) = RoleActionPermissionChecker.ValidPermissionsActionRoles(await hasPermissions, [role]);

        if (isPermission)
            return Result.Success();

        // The checker receives a one-element array built from the single configured role.
        return Result.Failure(unpermittedRoles.Select(unpermittedRole => new ApplicationError("HAS_NOT_PERMISSIONS", unpermittedRole.ToString())));
    }
}
