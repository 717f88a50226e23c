/*
 * Checks one RoleAction, reached through the using static directive, against the current user's
 * groups or the user's own permissions. It also deletes permissions for a set of object ids of one
 * ObjectType. Every method requires a cancellation token.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Shared.Enums;
using Brivitro.Persistence.Features.Base;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Brivitro.Persistence.Features.Permissions.Interfaces;

public interface IPermissionsRepository
{
    Task<bool> HasPermissionInUserGroups(RoleAction roleAction, CancellationToken cancellationToken);
    Task<bool> HasPermissionInUserPermissions(RoleAction roleAction, CancellationToken cancellationToken);
    Task DeletePermissions(IEnumerable<int> objectIds, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken);
}
