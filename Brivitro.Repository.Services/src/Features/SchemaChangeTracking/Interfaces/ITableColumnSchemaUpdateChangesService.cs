namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectChangesService for table columns, so each kind gets its own registration.
/// </summary>
public interface ITableColumnSchemaUpdateChangesService : IObjectChangesService
{
}
