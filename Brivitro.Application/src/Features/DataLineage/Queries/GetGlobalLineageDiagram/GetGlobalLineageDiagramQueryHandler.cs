/*
 * Builds the global data lineage diagram from cached flow data. It reads the recalculation time,
 * the object types with counters and the object-type flows from the unit of work. Each distinct
 * data source becomes a node with inflow and outflow counts, and flows between two different data
 * sources become links. An empty response is returned when the recalculation time is the default
 * DateTime or there are no object types.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataLineage.Builders;
using Brivitro.Application.Features.DataLineage.Models.GlobalLineage;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;

namespace Brivitro.Application.Features.DataLineage.Queries.GetGlobalLineageDiagram;

internal sealed class GetGlobalLineageDiagramQueryHandler : IQueryRequestHandler<GetGlobalLineageDiagramQuery, GetGlobalLineageDiagramResponse>
{
    private IUnitOfWork _unitOfWork;
    public GetGlobalLineageDiagramQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<GetGlobalLineageDiagramResponse>> Handle(GetGlobalLineageDiagramQuery request, CancellationToken cancellationToken)
    {
        var lastCacheRefresh = await GetRecalculationDateTime(cancellationToken);
        // A default DateTime is taken as "no recalculation yet", so no repository queries for
        // types or flows are made.
        if (lastCacheRefresh == default)
            return new GetGlobalLineageDiagramResponse();

        var objectTypes = await _unitOfWork.ObjectTypeFlowsRepository.GetObjectTypeWithCounters(cancellationToken);
        if (objectTypes.IsNullOrEmpty())
            return new GetGlobalLineageDiagramResponse();

        var objectTypeFlows = await _unitOfWork.ObjectTypeFlowsRepository.GetObjectTypeFlowWithCounters(cancellationToken);

        IEnumerable<GlobalDataLineageNodeDTO> nodes = await CreateNodes(objectTypes, objectTypeFlows, cancellationToken);
        IEnumerable<GlobalDataLineageLinkDTO> links = CreateLinks(objectTypeFlows);

        return new GetGlobalLineageDiagramResponse
        {
            Nodes = nodes,
            Links = links,
            RecalculationDateTime = lastCacheRefresh
        };
    }

    private async Task<IEnumerable<GlobalDataLineageNodeDTO>> CreateNodes(
        IList<ObjectTypeWithCounter> objectTypes, 
        IList<DataLineageObjectTypeFlow> objectTypeFlows,
        CancellationToken cancellationToken = default)
    {
        // Keyed by the outflow data source, each value counts the distinct inflow data sources
        // feeding it. For example, flows (outflow 1, inflow 2), (outflow 1, inflow 3) and (outflow
        // 1, inflow 1) give key 1 the count 2.
        var inflowDataSourceCountDictionary = GetDataSourceCountDictionary(
            objectTypeFlows, 
            flow => flow.Outflow.DataSourceId, 
            flow => flow.Inflow.DataSourceId);

        // Selectors are swapped from the dictionary above, so here each inflow data source maps to
        // the number of distinct other outflow data sources.
        var outflowDataSourceCountDictionary = GetDataSourceCountDictionary(
            objectTypeFlows, 
            flow => flow.Inflow.DataSourceId, 
            flow => flow.Outflow.DataSourceId);

        var dataSources = await GetDataSources(cancellationToken);

        // Ids from object types and from every data source are merged and made distinct, so each
        // data source yields one node even if it has no flows. The sequence is deferred, so the
        // builders and sorting run only when the response's Nodes are enumerated.
        var nodes = objectTypes.Select(node => node.DataSourceId)
            .Concat(dataSources.Select(dataSource => dataSource.Id))
            .Distinct()
            .Select(dataSourceId => new GlobalDataLineageNodeDTOBuilder()
                .SetNodeId(dataSourceId)
                .SetDataSource(dataSourceId, dataSources)
                .SetInflowCount(dataSourceId, inflowDataSourceCountDictionary)
                .SetOutflowCount(dataSourceId, outflowDataSourceCountDictionary)
                .Build())
            .OrderBy(node => node.OutflowCount)
            .ThenBy(node => node.InflowCount);
        return nodes;
    }

    private Dictionary<int, int> GetDataSourceCountDictionary(
        IList<DataLineageObjectTypeFlow> objectTypeFlows,
        Func<DataLineageObjectTypeFlow, int> dataSourceKeySelector,
        Func<DataLineageObjectTypeFlow, int> dataSourceCountSelector)
    {
        // Flows whose counted id equals the group key are dropped first, and grouping by the
        // counted id then counting groups gives a distinct count. A key whose flows all point to
        // itself maps to 0.
        return objectTypeFlows
            .GroupBy(dataSourceKeySelector)
            .ToDictionary(gr => gr.Key,
                          gr => gr.Where(flow => dataSourceCountSelector(flow) != gr.Key)
                            .GroupBy(flow => dataSourceCountSelector(flow))
                            .Count());
    }

    private IEnumerable<GlobalDataLineageLinkDTO> CreateLinks(IList<DataLineageObjectTypeFlow> objectTypeFlows)
    {
        // One link per ordered (inflow, outflow) pair, running from the inflow id to the outflow
        // id. Pairs with the same data source on both ends are excluded. The builders receive the
        // whole group of flows for that pair. Like the nodes, this sequence is deferred.
        return objectTypeFlows.GroupBy(flow => new { 
                InflowDataSourceId = flow.Inflow.DataSourceId, 
                OutflowDataSourceId = flow.Outflow.DataSourceId
            })
            .Where(flowGroup => flowGroup.Key.InflowDataSourceId != flowGroup.Key.OutflowDataSourceId)
            .Select(flowGroup => new GlobalDataLineageLinkDTOBuilder()
                .SetNodeIdFrom(flowGroup.Key.InflowDataSourceId)
                .SetNodeCounterFrom(flowGroup)
                .SetNodeIdTo(flowGroup.Key.OutflowDataSourceId)
                .SetNodeCounterTo(flowGroup)
                .Build());
    }

    private Task<IList<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken = default)
    {
        return _unitOfWork.DataSourcesRepository
            .ProjectToListAsync<SimpleDataSourceDTO>(cancellationToken);
    }

    private Task<DateTime> GetRecalculationDateTime(CancellationToken cancellationToken = default)
    {
        return _unitOfWork.CacheDataFlowsRepository.GetRecalculationDateTime(cancellationToken);
    }
}
