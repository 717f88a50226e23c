using Brivitro.Repository.Services.Interfaces.Validation;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;

/// <summary>
/// Tells which of the given table ids exist and are visible to the current user.
/// </summary>
public interface ITablesValidationService : IObjectValidationService
{
}
