/*
 * Declares role queries that return IQueryable, so callers can add filters or projections before
 * anything runs, including Exists, which yields a bool query that must still be executed, while
 * role actions load directly through an awaitable, cancellable call.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Permissions.Roles.Interfaces.Queries;
using RoleActions = Brivitro.Repository.EntityFrameworkModel.Models.RoleActions;
using Roles = Brivitro.Repository.EntityFrameworkModel.Models.Roles;

public interface IRolesQueryService
{
	IQueryable<Roles> GetRoles();
	IQueryable<int> GetRolesIds();
	IQueryable<Roles> GetRoleWithRoleActions(int roleId);
	IQueryable<bool> Exists(int roleId);
	IQueryable<int> GetUsersInGlobalRole(int roleId);
	Task<IEnumerable<RoleActions>> GetRoleActionsAsync(CancellationToken ct = default);
}
