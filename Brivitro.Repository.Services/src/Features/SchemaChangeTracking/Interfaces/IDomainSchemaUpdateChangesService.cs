namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IContainerSchemaUpdateChangesService for domain objects, so each kind gets its own registration.
/// </summary>
public interface IDomainSchemaUpdateChangesService : IContainerSchemaUpdateChangesService
{
}
