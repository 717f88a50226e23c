using Brivitro.Repository.Services.Features.Permissions.RoleActions.DTO;

namespace Brivitro.Repository.Services.Features.Permissions.RoleActions.Interfaces;

/// <summary>
/// Reads role actions grouped for display.
/// </summary>
public interface IRoleActionsReadService
{
	/// <summary>
	/// Returns grouped role actions 
	/// </summary>
	/// <param name="roleId">Role Id, if is set to null then empty list of actions is returned</param>
	/// <returns>grouped role actions</returns>
	Task<IEnumerable<GroupedRoleActionsDTO>> GetContextedRoleActions(int? roleId);
}
