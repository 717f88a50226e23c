using Brivitro.Repository.Services.Interfaces.Validation;

namespace Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;

/// <summary>
/// Checks that a user exists (by id, or as a loaded object) before it is changed.
/// </summary>
public interface IUserValidationService : IValidationService
{
}
