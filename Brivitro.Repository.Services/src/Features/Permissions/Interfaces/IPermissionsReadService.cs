using Brivitro.Repository.Services.Features.Permissions.DTO;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces
{
	/// <summary>
	/// Read side of permissions: builds DTOs for users, groups and the objects they may reach.
	/// </summary>
	public interface IPermissionsReadService
	{
		/// <summary>
		/// Gets all user permissions with defined roles without permissions which come from group
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		Task<IEnumerable<PermissionDTO>> GetUserOnlyPermissionsWithRoles(int userId);
		/// <summary>
		/// Gets permissions with their databases for given group
		/// </summary>
		/// <param name="groupId"></param>
		/// <returns></returns>
		Task<IEnumerable<PermittedDataSourceDTO>> GetGroupDataSourcePermissions(int groupId);
		/// <summary>
		/// Gets permissions with their databases for given user
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		Task<IEnumerable<PermittedDataSourceDTO>> GetUserDataSourcePermissions(int userId);
		/// <summary>
		/// Gets permissions with their databases for current user
		/// </summary>
		/// <returns></returns>
		Task<IEnumerable<PermittedDataSourceDTO>> GetCurrentUserDataSourcePermissions();
		/// <summary>
		/// Gets repository permissions for user
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		Task<IEnumerable<PermissionsDTOContainer>> GetUserRepositoryPermissions(int userId);
		/// <summary>
		/// Gets repository permissions for current user
		/// </summary>
		/// <returns></returns>
		Task<IEnumerable<PermissionsDTOContainer>> GetCurrentUserRepositoryPermissions();
		/// <summary>
		/// Gets repository permissions for group
		/// </summary>
		/// <param name="groupId"></param>
		/// <returns></returns>
		Task<IEnumerable<PermissionDTO>> GetGroupRepositoryPermissions(int groupId);
		/// <summary>
		/// Gets Users and Groups that have access to given database
		/// </summary>
		/// <param name="databaseId"></param>
		/// <returns></returns>
		Task<IEnumerable<PermittedUserDTO>> GetUsersAndGroupsDatabasePermissions(int databaseId);
		/// <summary>
		/// Gets Users and Groups that have access to given glossary
		/// </summary>
		/// <param name="glossaryId"></param>
		/// <returns></returns>
		Task<IEnumerable<PermittedUserDTO>> GetUsersAndGroupsGlossaryPermissions(int glossaryId);
		/// <summary>
		/// Gets Users and Groups that have access to given domain
		/// </summary>
		/// <param name="domainId"></param>
		/// <returns></returns>
		Task<IEnumerable<PermittedUserDTO>> GetUsersAndGroupsDomainPermissions(int domainId);
		/// <summary>
		/// Gets Users and Groups that have access to given area
		/// </summary>
		/// <param name="areaId"></param>
		/// <returns></returns>
		Task<IEnumerable<PermittedUserDTO>> GetUsersAndGroupsAreaPermissions(int areaId);
	}
}
