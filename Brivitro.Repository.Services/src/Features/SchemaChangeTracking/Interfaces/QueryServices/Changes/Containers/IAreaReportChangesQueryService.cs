namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;

/// <summary>
/// IContainerReportChangesQueryService for area objects, so each kind gets its own registration.
/// </summary>
public interface IAreaReportChangesQueryService : IContainerReportChangesQueryService
{
}
