/*
 * Declares user creation from login, display name, source and external id, returning an int.
 */
namespace Brivitro.Repository.Services.Features.Permissions.Users.Interfaces;

public interface IUsersCreateService
{
	Task<int> CreateUser(string login, string displayName, string source, string externalId);
}
