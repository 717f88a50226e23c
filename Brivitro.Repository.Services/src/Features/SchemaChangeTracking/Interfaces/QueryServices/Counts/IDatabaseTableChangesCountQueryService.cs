namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IObjectChangesCountQueryService for the tables of a database, so each kind gets its own registration.
/// </summary>
public interface IDatabaseTableChangesCountQueryService : IObjectChangesCountQueryService
{
}
