namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IObjectChangesCountQueryService for column table objects, so each kind gets its own registration.
/// </summary>
public interface IColumnTableChangesCountQueryService : IObjectChangesCountQueryService
{
}
