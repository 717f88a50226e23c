using Brivitro.Repository.Services.Interfaces.Validation;

namespace Brivitro.Repository.Services.Features.Lookups.Interfaces;

/// <summary>
/// Tells which of the given lookup ids exist and are visible to the current user.
/// </summary>
public interface ILookupsValidationService : IObjectValidationService
{
}
