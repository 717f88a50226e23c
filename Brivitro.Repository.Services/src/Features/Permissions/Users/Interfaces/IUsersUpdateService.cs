/*
 * Declares two asynchronous user writes: one applying an update model, one restoring a user by id.
 */
using Brivitro.Repository.Services.Features.Permissions.Users.DTO;

namespace Brivitro.Repository.Services.Features.Permissions.Users.Interfaces;

public interface IUsersUpdateService
{
	Task UpdateUser(UserUpdateDTO userUpdateDTO);
	Task RestoreUser(int id);
}
