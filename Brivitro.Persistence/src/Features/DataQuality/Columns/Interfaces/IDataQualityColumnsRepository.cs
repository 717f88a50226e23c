/*
 * Contract for reading raw data quality summary rows for a set of column ids in one call.
 */
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;

namespace Brivitro.Persistence.Features.DataQuality.Columns.Interfaces;

public interface IDataQualityColumnsRepository
{
	Task<IReadOnlyList<DataQualitySummaryRaw>> GetSummaryAsync(int[] columnsId, CancellationToken cancellationToken = default);
}
