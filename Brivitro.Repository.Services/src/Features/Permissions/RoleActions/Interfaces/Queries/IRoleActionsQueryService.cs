/*
 * Declares a deferred query of role action rows for one role id, which runs only when the caller
 * enumerates it.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Permissions.RoleActions.Interfaces.Queries
{
	using RoleActions = Brivitro.Repository.EntityFrameworkModel.Models.RoleActions;
	public interface IRoleActionsQueryService
	{
		IQueryable<RoleActions> GetRoleActionsByRoleId(int roleId);
	}
}
