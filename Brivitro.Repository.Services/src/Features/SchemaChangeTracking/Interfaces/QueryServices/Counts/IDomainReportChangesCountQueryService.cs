namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IContainerObjectChangesCountQueryService for domain objects, so each kind gets its own registration.
/// </summary>
public interface IDomainReportChangesCountQueryService : IContainerObjectChangesCountQueryService
{
}
