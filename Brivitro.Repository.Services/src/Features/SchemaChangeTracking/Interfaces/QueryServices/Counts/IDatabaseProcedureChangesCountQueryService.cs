namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IObjectChangesCountQueryService for the procedures of a database, so each kind gets its own registration.
/// </summary>
public interface IDatabaseProcedureChangesCountQueryService : IObjectChangesCountQueryService
{
}
