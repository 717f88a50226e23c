namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;

/// <summary>
/// IChildObjectTableChangesQueryService for the table of a column, so each kind gets its own registration.
/// </summary>
public interface IColumnTableChangesQueryService : IChildObjectTableChangesQueryService
{
}
