/*
 * Declares asynchronous permission checks over a params list of role actions returning a boolean,
 * a role action listing, and a cancellable per-license dictionary keyed by string with integer
 * values.
 */
using Brivitro.Persistence.Common.Enums;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces
{
	public interface IPermissionService
	{
		Task<bool> IsUserPermittedAsync(params RoleActionType.RoleAction[] roleActions);
		Task<bool> IsUserAnyPermittedAsync(params RoleActionType.RoleAction[] roleActions);
		Task<IEnumerable<RoleActionType.RoleAction>> GetAllPermissionsAsync();
		Task<Dictionary<string, int>> GetRoleActionsWithPermissionAssignmentByLicenseIdAsync(int licenseId, CancellationToken ct);
	}
}
