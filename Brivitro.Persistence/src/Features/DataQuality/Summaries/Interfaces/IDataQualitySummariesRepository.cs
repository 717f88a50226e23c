/*
 * Contract for raw data quality summary rows at five levels: column, table, database, domain and
 * area. Each level is read by the id of that object. All five return the same
 * DataQualitySummaryRaw row type, so callers can treat the levels alike.
 */
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;

namespace Brivitro.Persistence.Features.DataQuality.Summaries.Interfaces;

public interface IDataQualitySummariesRepository
{
	Task<IReadOnlyList<DataQualitySummaryRaw>> GetColumnSummaryAsync(int columnId, 
		CancellationToken cancellationToken = default);
	Task<IReadOnlyList<DataQualitySummaryRaw>> GetTableSummaryAsync(int tableId, 
		CancellationToken cancellationToken = default);
	Task<IReadOnlyList<DataQualitySummaryRaw>> GetDatabaseSummaryAsync(int databaseId, 
		CancellationToken cancellationToken = default);
	Task<IReadOnlyList<DataQualitySummaryRaw>> GetDomainSummaryAsync(int domainId, 
		CancellationToken cancellationToken = default);
	Task<IReadOnlyList<DataQualitySummaryRaw>> GetAreaSummaryAsync(int areaId,
		CancellationToken cancellationToken = default);
}
