namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IContainerSchemaUpdateChangesService for area objects, so each kind gets its own registration.
/// </summary>
public interface IAreaSchemaUpdateChangesService : IContainerSchemaUpdateChangesService
{
}
