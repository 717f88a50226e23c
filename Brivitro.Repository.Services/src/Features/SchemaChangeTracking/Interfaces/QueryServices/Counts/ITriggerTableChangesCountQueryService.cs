namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IObjectChangesCountQueryService for trigger objects, so each kind gets its own registration.
/// </summary>
public interface ITriggerTableChangesCountQueryService : IObjectChangesCountQueryService
{
}
