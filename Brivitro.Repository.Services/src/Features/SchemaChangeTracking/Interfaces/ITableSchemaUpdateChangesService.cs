namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectChangesService for tables, so each kind gets its own registration.
/// </summary>
public interface ITableSchemaUpdateChangesService : IObjectChangesService
{
}
