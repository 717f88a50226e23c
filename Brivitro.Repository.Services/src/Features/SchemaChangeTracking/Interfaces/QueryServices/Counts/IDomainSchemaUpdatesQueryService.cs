namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IContainerSchemaUpdatesQueryService for domain objects, so each kind gets its own registration.
/// </summary>
public interface IDomainSchemaUpdatesQueryService : IContainerSchemaUpdatesQueryService
{
}
