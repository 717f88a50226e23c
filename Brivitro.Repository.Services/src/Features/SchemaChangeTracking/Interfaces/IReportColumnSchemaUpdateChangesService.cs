namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectChangesService for report columns, so each kind gets its own registration.
/// </summary>
public interface IReportColumnSchemaUpdateChangesService : IObjectChangesService
{
}
