namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectSchemaUpdatesService for report objects, so each kind gets its own registration.
/// </summary>
public interface IReportSchemaUpdatesService : IObjectSchemaUpdatesService
{
}
