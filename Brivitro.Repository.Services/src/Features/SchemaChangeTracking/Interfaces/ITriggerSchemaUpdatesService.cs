namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectSchemaUpdatesService for trigger objects, so each kind gets its own registration.
/// </summary>
public interface ITriggerSchemaUpdatesService : IObjectSchemaUpdatesService
{
}
