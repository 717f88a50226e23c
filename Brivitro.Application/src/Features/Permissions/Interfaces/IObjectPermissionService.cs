/*
 * Per-object permission checks and lookups. The two boolean checks and the permitted-users lookup
 * take role actions as params arrays, so callers may pass one action, several, or none. The
 * full-permission lookup works in batch over object ids, while GetObjectPermissionsAsync handles a
 * single id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Permissions.Interfaces;

public interface IObjectPermissionService
{
    Task<bool> IsUserPermittedToSpecificActionsAsync(int objectId, params RoleActionType.RoleAction[] roleActions);

    Task<bool> IsUserPermittedToAnySpecificActionsAsync(int objectId, params RoleActionType.RoleAction[] roleActions);
    Task<IEnumerable<int>> GetPermittedUsersAsync(int objectId, params RoleActionType.RoleAction[] roleActions);

    Task<IEnumerable<PermissionsObjectFullModel>> GetObjectsFullPermissionsAsync(IEnumerable<int> objectIds);
    Task<IPermissionsFull> GetObjectPermissionsAsync(int id);
}
