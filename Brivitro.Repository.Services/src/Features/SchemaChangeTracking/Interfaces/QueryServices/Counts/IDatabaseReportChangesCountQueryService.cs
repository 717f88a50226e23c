namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IObjectChangesCountQueryService for the reports of a reporting source, so each kind gets its own registration.
/// </summary>
public interface IDatabaseReportChangesCountQueryService : IObjectChangesCountQueryService
{
}
