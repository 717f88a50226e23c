namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectChangesService for triggers, so each kind gets its own registration.
/// </summary>
public interface ITriggerSchemaUpdateChangesService : IObjectChangesService
{
}
