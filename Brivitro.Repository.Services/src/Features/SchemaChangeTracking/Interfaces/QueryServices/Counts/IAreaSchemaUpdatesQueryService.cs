namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IContainerSchemaUpdatesQueryService for area objects, so each kind gets its own registration.
/// </summary>
public interface IAreaSchemaUpdatesQueryService : IContainerSchemaUpdatesQueryService
{
}
