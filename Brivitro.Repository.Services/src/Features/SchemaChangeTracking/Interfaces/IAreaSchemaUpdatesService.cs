using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// Service for retrieving schema updates (snapshots) for Areas.
/// </summary>
public interface IAreaSchemaUpdatesService
{
	/// <summary>
	/// Gets the schema update container (list of update summaries) for an Area.
	/// </summary>
	/// <param name="objectId">The area ID.</param>
	/// <param name="includeNestedContainers">If true, includes snapshots from nested areas; if false, only shows the area's own snapshots.</param>
	/// <param name="parameters">Offset limit parameters for pagination.</param>
	/// <param name="ct">Cancellation token.</param>
	/// <returns>Collection of schema update DTOs (snapshot summaries) for the area.</returns>
	Task<IEnumerable<SchemaUpdateDTO>> GetSchemaUpdates(
		int objectId,
		bool includeNestedContainers,
		OffsetLimitParameters parameters = null,
		CancellationToken ct = default);
}
