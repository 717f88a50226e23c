namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectSchemaUpdatesService for column table objects, so each kind gets its own registration.
/// </summary>
public interface IColumnTableSchemaUpdatesService : IObjectSchemaUpdatesService
{
}
