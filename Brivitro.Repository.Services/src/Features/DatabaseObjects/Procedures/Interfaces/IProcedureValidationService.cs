using Brivitro.Repository.Services.Interfaces.Validation;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;

/// <summary>
/// Tells which of the given procedure ids exist and are visible to the current user.
/// </summary>
public interface IProcedureValidationService : IObjectValidationService
{
}
