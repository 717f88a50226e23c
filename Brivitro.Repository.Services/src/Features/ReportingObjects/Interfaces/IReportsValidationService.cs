using Brivitro.Repository.Services.Interfaces.Validation;

namespace Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;

/// <summary>
/// Tells which of the given report ids exist and are visible to the current user.
/// </summary>
public interface IReportsValidationService : IObjectValidationService
{
}
