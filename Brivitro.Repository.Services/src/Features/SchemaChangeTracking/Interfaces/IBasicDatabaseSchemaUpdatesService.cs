using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// Service for retrieving schema updates (snapshots) for basic databases.
/// </summary>
public interface IBasicDatabaseSchemaUpdatesService
{
	/// <summary>
	/// Gets the schema update container (list of update summaries) for a database.
	/// </summary>
	/// <param name="objectId">The database ID.</param>
	/// <param name="withChangesOnly">If true, only returns snapshots where the database had actual changes.</param>
	/// <param name="parameters">Offset limit parameters for pagination.</param>
	/// <param name="ct">Cancellation token.</param>
	/// <returns>Collection of schema update DTOs (snapshot summaries) for the database.</returns>
	Task<IEnumerable<SchemaUpdateDTO>> GetSchemaUpdates(
		int objectId,
		bool withChangesOnly,
		OffsetLimitParameters parameters = null,
		CancellationToken ct = default);
}
