using Brivitro.Repository.Services.Interfaces.Validation;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;

/// <summary>
/// Tells which of the given column ids exist and are visible to the current user.
/// </summary>
public interface IColumnsValidationService : IObjectValidationService
{
}
