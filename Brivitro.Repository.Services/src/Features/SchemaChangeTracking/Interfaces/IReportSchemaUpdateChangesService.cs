namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectChangesService for reports, so each kind gets its own registration.
/// </summary>
public interface IReportSchemaUpdateChangesService : IObjectChangesService
{
}
