using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// Service for retrieving changes from container schema updates (Domains and Areas).
/// </summary>
public interface IContainerSchemaUpdateChangesService
{
	/// <summary>
	/// Gets changes from a container (Area/Domain) schema update.
	/// </summary>
	/// <param name="updateId">The update ID (SchemaChangeBatch).</param>
	/// <param name="processedObjectId">The Domain/Area ID for which the update was processed.</param>
	/// <param name="includeNestedAreas">If true, includes changes from objects in nested areas.</param>
	/// <returns>Collection of area changes.</returns>
	Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId, int processedObjectId, bool includeNestedAreas);
}
