namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IContainerObjectChangesCountQueryService for area objects, so each kind gets its own registration.
/// </summary>
public interface IAreaTableChangesCountQueryService : IContainerObjectChangesCountQueryService
{
}
