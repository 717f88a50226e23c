/*
 * Loads the cached flows for one data source, normalizes them, and picks the flows reached from
 * the context objects named in the request. It maps those flows to outflow data source objects,
 * adds external context to them, and builds the nodes, flow links and port links for this
 * one-sided expansion. The injected unit of work and external context service are the only state.
 * The steps run in a fixed order: mapping, then the external context, then nodes.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagram;
using Brivitro.Application.Features.DataLineage.Services;
using Brivitro.Application.Features.DataLineage.Tools;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagramOutflow;

/// <summary>
/// Expands one side for the chosen context objects. It does not check the cache refresh time and
/// returns no recalculation time.
/// </summary>
internal sealed class GetDataSourceLineageDiagramOutflowQueryHandler : IQueryRequestHandler<GetDataSourceLineageDiagramOutflowQuery, GetDataSourceLineageDiagramResponse>
{
    private IUnitOfWork _unitOfWork;
    private IDataLineageExternalDataSourceContextService _dataLineageExternalDataSourceContextService;

    public GetDataSourceLineageDiagramOutflowQueryHandler(IUnitOfWork unitOfWork, IDataLineageExternalDataSourceContextService dataLineageExternalDataSourceContextService)
    {
        _unitOfWork = unitOfWork;
        _dataLineageExternalDataSourceContextService = dataLineageExternalDataSourceContextService;
    }

    public async Task<Result<GetDataSourceLineageDiagramResponse>> Handle(
        GetDataSourceLineageDiagramOutflowQuery request, CancellationToken cancellationToken)
    {
        // All later steps read the normalized flows, not these raw cache rows.
        var dataFlows = await _unitOfWork.CacheDataFlowsRepository
            .GetCacheDataFlowsByDataSourceId(request.DataSourceId, cancellationToken);
        var normalizedFlows = DataLineageCacheFlowNormalizer.Normalize(dataFlows);

        // Flows found from the first inflows of the chosen context objects are then mapped and
        // linked as outflow data sources.
        var flowsToProccess = DataLineageFlowFinder.FindFirstInflows(normalizedFlows, request.DataSourceId, request.ContextObjects);
        var outflowObjects = DataLineageFlowMapper.MapToOutflowDataSource(flowsToProccess);

        // Must come after the mapping, because it works on the objects just mapped, paired with
        // the flows they were mapped from.
        await _dataLineageExternalDataSourceContextService.AppendExternalOutflowContext(flowsToProccess, outflowObjects, cancellationToken);

        // Runs after the external context call, so it reads the outflow objects as that call
        // leaves them.
        var nodes = await GetNodes(outflowObjects, cancellationToken);
        // Uses the same selected flows as the mapping, so the flow links and the outflow objects
        // come from one set.
        var links = DataLineageFlowLinksCreator
            .CreateOutflowDataSourceFlowLinks(request.DataSourceId, flowsToProccess);

        // Built from the requested context objects only, since no internal flows are computed for
        // this expansion.
        var contextObject = new BaseDataLineageDataSourceContext()
            .SetDataSourceId(request.DataSourceId)
            .SetChildrenByObjectType(request.ContextObjects);
        // Unlike the full query, there are no internal context port links and no Distinct step.
        // Only the links between the requested context objects and each outflow object are made.
        var portLinks = DataLineagePortLinksCreator
            .CreateFlowDataSourcePortLinks(contextObject, outflowObjects);
        
        return new GetDataSourceLineageDiagramResponse
        {
            Nodes = nodes,
            Links = links,
            PortLinks = portLinks
        };
    }

    private async Task<IEnumerable<DataLineageNode>> GetNodes
        (IList<DataLineageDataSourceContext> outflowObjects, CancellationToken cancellationToken = default)
    {
        // Unlike the full query, the repository is called even when there are no visible children.
        var ids = outflowObjects.SelectMany(obj => obj.GetVisibleChildren());
        var assets = await _unitOfWork.ObjectsCompositeRepository
            .GetObjectsWithoutPermissions<BaseAssetModel>(ids, cancellationToken);
        // Loads the whole data source list without permission filtering. The outflow authorizer
        // checks view rights only on the requested data source.
        var dataSources = await _unitOfWork.DataSourcesRepository
            .ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken);

        // Builds only the outflow-side nodes. No context node is created here.
        return DataLineageNodeCreator
            .GetOutflowNodes(outflowObjects, dataSources, assets);
    }
}
