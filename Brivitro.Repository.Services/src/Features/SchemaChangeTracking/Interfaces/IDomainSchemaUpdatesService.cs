using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// Service for retrieving schema updates (snapshots) for Domains.
/// </summary>
public interface IDomainSchemaUpdatesService
{
	/// <summary>
	/// Gets the schema update container (list of update summaries) for a Domain.
	/// </summary>
	/// <param name="objectId">The domain ID.</param>
	/// <param name="includeNestedContainers">If true, includes snapshots from nested areas; if false, only shows the domain's own snapshots.</param>
	/// <param name="parameters">Offset limit parameters for pagination.</param>
	/// <param name="ct">Cancellation token.</param>
	/// <returns>Collection of schema update DTOs (snapshot summaries) for the domain.</returns>
	Task<IEnumerable<SchemaUpdateDTO>> GetSchemaUpdates(
		int objectId,
		bool includeNestedContainers,
		OffsetLimitParameters parameters = null,
		CancellationToken ct = default);
}
