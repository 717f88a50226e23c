namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;

/// <summary>
/// IChildObjectTableChangesQueryService for the table of a trigger, so each kind gets its own registration.
/// </summary>
public interface ITriggerTableChangesQueryService : IChildObjectTableChangesQueryService
{
}
