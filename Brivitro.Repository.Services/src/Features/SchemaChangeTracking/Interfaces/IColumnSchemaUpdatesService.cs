namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectSchemaUpdatesService for columns (table or report columns), so each kind gets its own registration.
/// </summary>
public interface IColumnSchemaUpdatesService : IObjectSchemaUpdatesService
{
}
