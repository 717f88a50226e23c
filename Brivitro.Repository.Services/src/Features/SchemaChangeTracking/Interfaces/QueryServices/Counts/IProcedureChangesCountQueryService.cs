namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IObjectChangesCountQueryService for procedure objects, so each kind gets its own registration.
/// </summary>
public interface IProcedureChangesCountQueryService : IObjectChangesCountQueryService
{
}
