/*
 * Builds the lineage diagram for one data source from the cached data flows. Handle first checks
 * that the flow cache has been recalculated. It then loads and normalizes the cached flows for the
 * source and picks out its first inflows and last outflows. From these it builds a context object
 * for the source itself and inflow and outflow objects for its neighbours. Those objects feed
 * node, flow-link and port-link creation, and the cache recalculation time is returned alongside
 * them.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.Application.Features.DataLineage.Services;
using Brivitro.Application.Features.DataLineage.Tools;
using Brivitro.CommonModels.Attributes;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagram;

internal sealed class GetDataSourceLineageDiagramQueryHandler : IQueryRequestHandler<GetDataSourceLineageDiagramQuery, GetDataSourceLineageDiagramResponse>
{
    private IUnitOfWork _unitOfWork;
    private IDataLineageExternalDataSourceContextService _dataLineageExternalDataSourceContextService;

    public GetDataSourceLineageDiagramQueryHandler(IUnitOfWork unitOfWork, IDataLineageExternalDataSourceContextService dataLineageExternalDataSourceContextService)
    {
        _unitOfWork = unitOfWork;
        _dataLineageExternalDataSourceContextService = dataLineageExternalDataSourceContextService;
    }

    public async Task<Result<GetDataSourceLineageDiagramResponse>> Handle(
        GetDataSourceLineageDiagramQuery request, CancellationToken cancellationToken)
    {
        var lastCacheRefresh = await _unitOfWork.CacheDataFlowsRepository.GetRecalculationDateTime(cancellationToken);

        // A default value means no recalculation has been recorded, so the early return leaves
        // Nodes, Links, PortLinks and RecalculationDateTime unset and they come back null rather
        // than empty.
        if (lastCacheRefresh == default)
        {
            return new GetDataSourceLineageDiagramResponse();
        }

        var dataFlows = await _unitOfWork.CacheDataFlowsRepository
            .GetCacheDataFlowsByDataSourceId(request.DataSourceId, cancellationToken);
        // Every later lookup works on this normalized list, so the raw cache rows are not read
        // again after this point.
        var normalizedFlows = DataLineageCacheFlowNormalizer.Normalize(dataFlows);

        // These boundary flows drive the context object, the neighbour objects and the flow links
        // below.
        var firstInflows = DataLineageFlowFinder
            .FindFirstInflows(normalizedFlows, request.DataSourceId);
        var lastOutflows = DataLineageFlowFinder
            .FindLastOutflows(normalizedFlows, request.DataSourceId);

        // Unlike the neighbour objects, the context object also receives the full normalized list,
        // which the internal left-to-right and right-to-left transforms take.
        var contextObject = GetContextObject(request.DataSourceId, firstInflows, lastOutflows, normalizedFlows);

        var inflowObjects = DataLineageFlowMapper
            .MapToInflowDataSource(firstInflows);
        var outflowObjects = DataLineageFlowMapper
            .MapToOutflowDataSource(lastOutflows);

        // Both calls receive the same lists that GetNodes and GetPortLinks read afterwards, so
        // anything they add has to be in place before those steps run.
        await _dataLineageExternalDataSourceContextService.AppendExternalOutflowContext(lastOutflows, outflowObjects, cancellationToken);
        await _dataLineageExternalDataSourceContextService.AppendExternalInflowContext(firstInflows, inflowObjects, cancellationToken);

        var nodes = await GetNodes(contextObject, inflowObjects, outflowObjects, cancellationToken);
        var links = GetFlowLinks(request.DataSourceId, firstInflows, lastOutflows);
        var portLinks = GetPortLinks(contextObject, inflowObjects, outflowObjects);

        return new GetDataSourceLineageDiagramResponse
        {
            Nodes = nodes,
            Links = links,
            PortLinks = portLinks,
            RecalculationDateTime = lastCacheRefresh
        };
    }

    private async Task<IEnumerable<DataLineageNode>> GetNodes(
        DataLineageDataSourceContext contextObject, IList<DataLineageDataSourceContext> inflowObjects,
        IList<DataLineageDataSourceContext> outflowObjects, CancellationToken cancellationToken = default)
    {
        var assets = await GetAssets(contextObject, inflowObjects, outflowObjects, cancellationToken);
        // Loads every data source as SimpleDataSourceDTO, not only those in the diagram, through
        // the projection that skips permission filtering.
        var dataSources = await _unitOfWork.DataSourcesRepository
            .ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken);

        return DataLineageNodeCreator
            .CreateNodes(contextObject, inflowObjects, outflowObjects, dataSources, assets);
    }

    private Task<List<BaseAssetModel>> GetAssets(
        DataLineageDataSourceContext contextObject,
        IList<DataLineageDataSourceContext> inflowObjects,
        IList<DataLineageDataSourceContext> outflowObjects, CancellationToken cancellationToken = default)
    {
        // The visible children of the context object and of all neighbour objects form one lazy
        // sequence; Any and the repository each enumerate it, so GetVisibleChildren runs again for
        // the lookup.
        IEnumerable<ObjectIdWithType> ids =
            contextObject
            .GetVisibleChildren()
            .Concat(inflowObjects.SelectMany(obj => obj.GetVisibleChildren()))
            .Concat(outflowObjects.SelectMany(obj => obj.GetVisibleChildren()));

        // With no ids the repository is not queried, and an empty list is returned as an already
        // completed task.
        if (!ids.Any()) return Task.FromResult(new List<BaseAssetModel>());

        return _unitOfWork.ObjectsCompositeRepository.GetObjectsWithoutPermissions<BaseAssetModel>(ids, cancellationToken);
    }

    private DataLineageDataSourceContext GetContextObject(
        int dataSourceId,
        IList<DataLineageContextDataFlow> firstInflows,
        IList<DataLineageContextDataFlow> lastOutflows,
        IList<DataLineageContextDataFlow> allFlows)
    {
        var leftToRights = DataLineageFlowTransformer
            .GetInternalLeftToRight(dataSourceId, firstInflows, allFlows);
        var rightToLefts = DataLineageFlowTransformer
            .GetInternalRightToLeft(dataSourceId, lastOutflows, allFlows);

        // Combines the internal flows in both directions with the linked objects mapped from both
        // boundary lists; Concat keeps any duplicates.
        var linkedChildren = leftToRights
            .Concat(rightToLefts)
            .Concat(DataLineageFlowMapper.MapToLinkedObjects(firstInflows))
            .Concat(DataLineageFlowMapper.MapToLinkedObjects(lastOutflows));

        return new DataLineageDataSourceContext(dataSourceId)
            .AddToLinkedChildren(linkedChildren);
    }

    private IEnumerable<DataLineageLink> GetFlowLinks(
        int dataSourceId, 
        IList<DataLineageContextDataFlow> firstInflows, 
        IList<DataLineageContextDataFlow> lastOutflows)
    {
        // Flow links come only from the boundary flow lists, one set per direction, and are joined
        // without deduplication.
        var inflowFlows = DataLineageFlowLinksCreator
            .CreateInflowDataSourceFlowLinks(dataSourceId, firstInflows);
        var outflowFlows = DataLineageFlowLinksCreator
            .CreateOutflowDataSourceFlowLinks(dataSourceId, lastOutflows);

        return inflowFlows.Concat(outflowFlows);
    }

    private IEnumerable<DataLineagePortLink> GetPortLinks(
        DataLineageDataSourceContext contextObject,
        IList<DataLineageDataSourceContext> inflowObjects,
        IList<DataLineageDataSourceContext> outflowObjects)
    {
        var internalLinks = DataLineagePortLinksCreator
            .CreateContextDataSourcePortLinks(contextObject);
        var inflowLinks = DataLineagePortLinksCreator
            .CreateFlowDataSourcePortLinks(contextObject, inflowObjects);
        var outflowLinks = DataLineagePortLinksCreator
            .CreateFlowDataSourcePortLinks(contextObject, outflowObjects);

        // Distinct relies on DataLineagePortLink's own equality, so a link that appears both
        // inside the context and towards a neighbour is dropped only if that type compares links
        // by value.
        return internalLinks
            .Concat(inflowLinks)
            .Concat(outflowLinks)
            .Distinct();
    }
}
