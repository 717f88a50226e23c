namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;

/// <summary>
/// IContainerParameterChangesQueryService for domain objects, so each kind gets its own registration.
/// </summary>
public interface IDomainParameterChangesQueryService : IContainerParameterChangesQueryService
{
}
