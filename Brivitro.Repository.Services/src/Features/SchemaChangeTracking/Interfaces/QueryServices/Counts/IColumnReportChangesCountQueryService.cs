namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IObjectChangesCountQueryService for column report objects, so each kind gets its own registration.
/// </summary>
public interface IColumnReportChangesCountQueryService : IObjectChangesCountQueryService
{
}
