using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Users.DTO;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Adds user restore and self-update on top of the generic create and update contract.
/// </summary>
public interface IUsersWriteService : IManagementObjectWriteService<UserCreateDTO, UserUpdateDTO>
{
	/// <summary>
	/// Restores user soft deleted in Statistics.
	/// All user remove/terminate machines are set to be inactive.
	/// </summary>
	/// <param name="id">Users id to restore in statitics</param>
	Task Restore(int id);

	/// <summary>
	/// No id is passed; the user comes from the request context.
	/// </summary>
	Task UpdateCurrentUser(UserUpdateDTO userUpdateDTO);
}
