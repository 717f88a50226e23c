namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectChangesService for columns (table or report columns), so each kind gets its own registration.
/// </summary>
public interface IColumnSchemaUpdateChangesService : IObjectChangesService
{
}
