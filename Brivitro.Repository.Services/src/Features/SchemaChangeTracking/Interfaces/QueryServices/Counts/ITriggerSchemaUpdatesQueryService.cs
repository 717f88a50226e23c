namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IObjectSchemaUpdatesQueryService for trigger objects, so each kind gets its own registration.
/// </summary>
public interface ITriggerSchemaUpdatesQueryService : IObjectSchemaUpdatesQueryService
{
}
