/*
 * Declares an asynchronous boolean check of a login with an optional id.
 */
namespace Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;

public interface IUserWriteValidationService
{
	Task<bool> IsValid(string login, int? id);
}
