using Brivitro.Repository.Services.Interfaces.Validation;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;

/// <summary>
/// Tells which of the given glossary term ids exist and are visible to the current user.
/// </summary>
public interface ITermValidationService : IObjectValidationService
{
}
