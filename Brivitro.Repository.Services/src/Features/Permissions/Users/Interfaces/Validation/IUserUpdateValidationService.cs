namespace Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;

/// <summary>
/// Login check for a user about to be updated.
/// </summary>
public interface IUserUpdateValidationService : IUserWriteValidationService
{
}
