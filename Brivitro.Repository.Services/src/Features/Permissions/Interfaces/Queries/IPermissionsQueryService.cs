using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces.Queries
{
	using Areas = Brivitro.Repository.EntityFrameworkModel.Models.Areas;
	using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;
	using Domains = Brivitro.Repository.EntityFrameworkModel.Models.Domains;
	using Permissions = Brivitro.Repository.EntityFrameworkModel.Models.Permissions;
	/// <summary>
	/// Exposes IQueryable so callers can compose filters before EF Core runs the SQL.
	/// </summary>
	public interface IPermissionsQueryService
	{
		/// <summary>
		/// Returns queryable object with all permissions inlcuding groups
		/// </summary>
		/// <returns>Queryable object with all permissions</returns>
		IQueryable<Permissions> GetPermissionsWithGroups();
		/// <summary>
		/// Loads groups, roles and role actions together, which costs more than
		/// GetPermissionsWithGroups.
		/// </summary>
		IQueryable<Permissions> GetPermissionsWithGroupsRolesAndRoleActions();
		/// <summary>
		/// Only permissions that are assigned to the given role.
		/// </summary>
		IQueryable<Permissions> GetAssignedPermissionsByRoleId(int roleId);
		/// <summary>
		/// Returns queryable object with all permissions with defined roles without permissions which come from group
		/// </summary>
		/// <returns>Queryable object with all permissions</returns>
		IQueryable<Permissions> GetUserOnlyPermissionsWithRoles(int userId);
		/// <summary>
		/// Returns queryable object with all db collection permissions for given group.
		/// </summary>
		/// <param name="groupId">Group id</param>
		/// <returns>Queryable object with all db collection permissions for given group</returns>
		IQueryable<Permissions> GetGroupPermissionsWithRoles(int groupId);
		/// <summary>
		/// With a null userId the query is not narrowed to a single user.
		/// </summary>
		IQueryable<Permissions> GetUserPermissionsWithRolesAndGroups(int? userId = null);
		IQueryable<Permissions> GetUserAndGroupRepositoryPermissionsWithRoles(int userId);
		IQueryable<Permissions> GetGroupRepositoryPermissionsWithRoles(int groupId);
		/// <summary>
		/// includedPermissions is a string list of permission names; the same filter form is used
		/// for domains and areas below.
		/// </summary>
		IQueryable<Databases> GetUserAndGroupPermittedDataSources(int userId, List<string> includedPermissions);
		IQueryable<Domains> GetUserAndGroupPermittedDomains(int userId, List<string> includedPermissions);
		IQueryable<Areas> GetUserAndGroupPermittedAreas(int userId, List<string> includedPermissions);
		/// <summary>
		/// Group counterpart of the user and group data source query.
		/// </summary>
		IQueryable<Databases> GetGroupPermittedDataSources(int groupId, List<string> includedPermissions);
		IQueryable<Domains> GetGroupPermittedDomains(int groupId, List<string> includedPermissions);
		IQueryable<Areas> GetGroupPermittedAreas(int groupId, List<string> includedPermissions);
		/// <summary>
		/// Returns queryable object with queried user permission
		/// </summary>
		/// <param name="userId">User id</param>
		/// <param name="roleId">Role id</param>
		/// <param name="objectType">Object type</param>
		/// <param name="databaseId">Database id</param>
		/// <returns>Queryable object with user permissions</returns>
		IQueryable<Permissions> GetUserPermission(int userId, int roleId, string objectType, int? databaseId);
		/// <summary>
		/// Returns queryable object with queried group permission
		/// </summary>
		/// <param name="groupId">Group id</param>
		/// <param name="roleId">Role id</param>
		/// <param name="objectType">Object type</param>
		/// <param name="databaseId">Database id</param>
		/// <returns>Queryable object with group permissions</returns>
		IQueryable<Permissions> GetGroupPermission(int groupId, int roleId, string objectType, int? databaseId);
		/// <summary>
		/// Unlike the permitted queries above, this one takes a list of permissions to exclude.
		/// </summary>
		IQueryable<Permissions> GetUsersAndGroupsDatabasePermissionsWithRoles(int databaseId, List<string> excludedPermissions);
	}
}
