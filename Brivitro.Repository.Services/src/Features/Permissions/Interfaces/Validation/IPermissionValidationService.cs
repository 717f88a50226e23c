using Brivitro.Repository.Services.Features.Permissions.DTO;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces.Validation
{
	/// <summary>
	/// Validation methods throw on failure instead of returning a result.
	/// </summary>
	public interface IPermissionValidationService
	{
		/// <summary>
		/// Validates permissions.
		/// If validation fails it throws exception.
		/// </summary>
		/// <param name="permissionId">Permission id</param>
		Task ValidateLastAdmin(int permissionId);
		/// <summary>
		/// Synchronous check on the object type string.
		/// </summary>
		void ValidateObjectType(string objectType);
		/// <summary>
		/// Validates if there is no permission with given characteristics.
		/// Validation takes into account database, glossary and user Id in model.
		/// Validation is based on object type.
		/// </summary>
		/// <param name="permissionCreateDTO">Permission model</param>
		Task UserPermissionAlreadyExists(PermissionCreateDTO permissionCreateDTO);
		/// <summary>
		/// Validates if there is no permission with given characteristics.
		/// Validation takes into account database, glossary and user group Id in model.
		/// Validation is based on object type.
		/// </summary>
		/// <param name="permissionCreateDTO">Permission model</param>
		Task GroupPermissionAlreadyExists(PermissionCreateDTO permissionCreateDTO);
	}
}
