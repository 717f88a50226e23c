/*
 * Contract for reading cached data-flow rows. Rows can be read for one data source, or for several
 * sources seen from the outflow or inflow side. It also returns the date and time the cache was
 * recalculated.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.DataLineage.Interfaces;

public interface ICacheDataFlowsRepository
{
	Task<IList<CacheDataFlows>> GetCacheDataFlowsByDataSourceId(int dataSourceId,
		CancellationToken cancellationToken = default);
	Task<IList<CacheDataFlows>> GetOutflowCacheDataFlowsByDataSourceIds(IEnumerable<int> outflowDataSourceIds,
		CancellationToken cancellationToken = default);
	Task<IList<CacheDataFlows>> GetInflowCacheDataFlowsByDataSourceIds(IEnumerable<int> inflowDataSourceIds,
		CancellationToken cancellationToken = default);
	Task<DateTime> GetRecalculationDateTime(CancellationToken cancellationToken = default);
}
