namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;

/// <summary>
/// IContainerProcedureChangesQueryService for domain objects, so each kind gets its own registration.
/// </summary>
public interface IDomainProcedureChangesQueryService : IContainerProcedureChangesQueryService
{
}
