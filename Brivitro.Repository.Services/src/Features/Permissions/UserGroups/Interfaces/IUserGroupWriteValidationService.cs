using Brivitro.Repository.Services.Features.Permissions.UserGroups.DTO;

namespace Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces;

/// <summary>
/// Checks that run before user group memberships are changed; failures throw.
/// </summary>
public interface IUserGroupWriteValidationService
{
	/// <summary>
	/// Validates if user is already assigned to given group.
	/// </summary>
	Task Validate(int userId, int groupId);
	/// <summary>
	/// Used to block a group change that would leave no administrator.
	/// </summary>
	Task ValidateLastAdmin(int userId, params int[] groupIds);
}
