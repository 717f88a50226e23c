namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectSchemaUpdatesService for column report objects, so each kind gets its own registration.
/// </summary>
public interface IColumnReportSchemaUpdatesService : IObjectSchemaUpdatesService
{
}
