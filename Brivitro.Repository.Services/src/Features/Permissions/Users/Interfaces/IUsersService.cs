/*
 * Declares user read operations: an admin check by user name, permission and user lookups by id,
 * the current user with groups, and listings of active and deleted users. Each data-grid method
 * taking a Sieve model has a matching count method with the same arguments, so a page and its
 * total are fetched in separate calls; only the active-user grid methods also take an optional
 * group id.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Permissions.DTO;
using Brivitro.Repository.Services.Features.Users.DTO;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.Permissions.Users.Interfaces;

public interface IUsersService
{
	Task<bool> IsAdmin(string userName);
	Task<PermissionsDTO> GetUserPermissions(int id);
	Task<IEnumerable<UserDTO>> GetUsers(int? groupId = null);
	Task<CollectionDTO<UserDTO>> GetUsersDataGridAsync(SieveModel sieveModel, int? groupId, CancellationToken ct = default);
	Task<int> GetUsersDataGridCountAsync(SieveModel sieveModel, int? groupId, CancellationToken ct = default);
	Task<CollectionDTO<UserDTO>> GetDeletedUsersDataGridAsync(SieveModel sieveModel, CancellationToken ct = default);
	Task<int> GetDeletedUsersDataGridCountAsync(SieveModel sieveModel, CancellationToken ct = default);
	Task<UserDTO> GetUser(int id);
	Task<UserWithGroupsDTO> GetCurrentUser();
}
