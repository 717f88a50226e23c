using Brivitro.Repository.Services.Features.Permissions.DTO;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces
{
	/// <summary>
	/// Write side of permissions; the add methods return the new permission id.
	/// </summary>
	public interface IPermissionsWriteService
	{
		/// <summary>
		/// Creates permission with given model. Returns permission id.
		/// Exceptions:
		/// <see cref="PermissionAlreadyExitstsException"/>
		/// </summary>
		/// <param name="permissionCreateDto">New permission model</param>
		/// <returns>New permission Id</returns>
		Task<int> AddUserPermissionAsync(PermissionCreateDTO permissionCreateDto);
		/// <summary>
		/// Creates permission with given model. Returns permission id.
		/// Exceptions:
		/// <see cref="PermissionAlreadyExitstsException"/>
		/// </summary>
		/// <param name="permissionCreateDto">New permission model</param>
		/// <returns>New permission Id</returns>
		Task<int> AddGroupPermissionAsync(PermissionCreateDTO permissionCreateDto);
		/// <summary>
		/// Adds default Container permission to given domain.
		/// If permission already exists throws an exception.
		/// </summary>
		/// <param name="domainId">Domain id</param>
		/// <param name="objectType">Default permission object type</param>
		Task AddDefaultPermissionToContainerAsync(int domainId, SharedObjectTypeEnum.ObjectType objectType);
		/// <summary>
		/// Takes a permission id only; the contract does not say what happens if the id is missing.
		/// </summary>
		Task DeleteAsync(int permissionId);
	}
}
