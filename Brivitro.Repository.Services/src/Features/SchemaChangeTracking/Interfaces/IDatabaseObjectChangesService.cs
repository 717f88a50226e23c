using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// Service for retrieving changes within a schema update for objects.
/// </summary>
public interface IDatabaseObjectChangesService
{
	/// <summary>
	/// Gets the changes within an update session for an object.
	/// </summary>
	/// <param name="updateId">The update ID.</param>
	/// <returns>Collection of database object changes.</returns>
	Task<IEnumerable<ObjectChangeDTO>> GetChanges(int updateId);
}
