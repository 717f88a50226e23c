/*
 * Contract for reading the data-flow assets between the inflow and outflow data sources described
 * by a lineage query, with a separate count for the same query object.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;

namespace Brivitro.Persistence.Features.DataLineage.Interfaces;

public interface ICacheDataFlowsCompositeRepository
{
    Task<IReadOnlyList<DataFlowAssetsModel>> GetFlowAssets(IDataSourceLineageFlowObjectsQuery query,
        CancellationToken cancellationToken = default);

    Task<int> GetFlowAssetsCount(IDataSourceLineageFlowObjectsQuery query,
        CancellationToken cancellationToken = default);
}
