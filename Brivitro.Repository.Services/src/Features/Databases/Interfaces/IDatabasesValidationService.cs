using Brivitro.Repository.Services.Interfaces.Validation;

namespace Brivitro.Repository.Services.Features.Databases.Interfaces;

/// <summary>
/// Tells which of the given data source ids exist and are visible to the current user.
/// </summary>
public interface IDatabasesValidationService : IObjectValidationService
{
}
