namespace Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;

/// <summary>
/// Guards against removing the last administrator.
/// </summary>
public interface IUserLastAdminValidationService
{
	/// <summary>
	/// Validates if user is not the last administrator.
	/// Throws <see cref="BrivitroBusinessException"/> otherwise.
	/// </summary>
	Task ValidateLastAdmin(int userId);
}
