/*
 * Answers an inflow query for a data source diagram. It loads the cached flows of the data source,
 * normalizes them and passes them, with the data source id and the requested context objects, to
 * FindLastOutflows. The resulting flows are mapped into one context per inflow data source, which
 * the external-context service then receives. Nodes, links and port links are all built from that
 * same flow list and those contexts.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagram;
using Brivitro.Application.Features.DataLineage.Services;
using Brivitro.Application.Features.DataLineage.Tools;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagramInflow;

internal sealed class GetDataSourceLineageDiagramInflowQueryHandler : IQueryRequestHandler<GetDataSourceLineageDiagramInflowQuery, GetDataSourceLineageDiagramResponse>
{
    private IUnitOfWork unitOfWork;
    private IDataLineageExternalDataSourceContextService dataLineageExternalDataSourceContextService;

    public GetDataSourceLineageDiagramInflowQueryHandler(
        IUnitOfWork unitOfWork,
        IDataLineageExternalDataSourceContextService dataLineageExternalDataSourceContextService
    )
    {
        this.unitOfWork = unitOfWork;
        this.dataLineageExternalDataSourceContextService = dataLineageExternalDataSourceContextService;
    }

    public async Task<Result<GetDataSourceLineageDiagramResponse>> Handle(GetDataSourceLineageDiagramInflowQuery request, CancellationToken cancellationToken)
    {
        var resultDbFlows = await unitOfWork.CacheDataFlowsRepository.GetCacheDataFlowsByDataSourceId(request.DataSourceId, cancellationToken);

        var normalizedFlows = DataLineageCacheFlowNormalizer.Normalize(resultDbFlows);

        var flowsToProccess = DataLineageFlowFinder.FindLastOutflows(normalizedFlows, request.DataSourceId, request.ContextObjects);

        var inflowObjects = DataLineageFlowMapper.MapToInflowDataSource(flowsToProccess);

        // Runs before GetNodes and the port links read the inflow contexts, so any context it adds
        // reaches the diagram.
        await dataLineageExternalDataSourceContextService.AppendExternalInflowContext(flowsToProccess, inflowObjects, cancellationToken);

        var nodes = await GetNodes(inflowObjects, cancellationToken);

        var links = DataLineageFlowLinksCreator.CreateInflowDataSourceFlowLinks(request.DataSourceId, flowsToProccess);

        // The requested data source gets a fresh base context grouped from ContextObjects, which
        // gives the port links its side of each connection.
        var portLinks = DataLineagePortLinksCreator.CreateFlowDataSourcePortLinks(
            new BaseDataLineageDataSourceContext().SetDataSourceId(request.DataSourceId).SetChildrenByObjectType(request.ContextObjects),
            inflowObjects
        );

        return new GetDataSourceLineageDiagramResponse { Nodes = nodes, Links = links, PortLinks = portLinks };
    }

    private async Task<IEnumerable<Models.DataLineageNode>> GetNodes(
        IList<DataLineageDataSourceContext> inflowObjects,
        CancellationToken cancellationToken = default
    )
    {
        // A context whose children pass the group limit contributes no children here, so none of
        // its assets are loaded.
        var objectIdsWithType = inflowObjects.SelectMany(obj => obj.GetVisibleChildren()).ToList();

        // Assets are loaded without permission filtering.
        var assets = await unitOfWork.ObjectsCompositeRepository.GetObjectsWithoutPermissions<Repository.EntityFrameworkModel.QueryMappings.Portal.BaseAssetModel>(
            objectIdsWithType,
            cancellationToken
        );

        // Every data source is loaded without permission filtering, not only those that appear in
        // the flows.
        var allProcesses = await unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<CommonModels.Models.Features.DataSources.SimpleDataSourceDTO>(cancellationToken);

        return DataLineageNodeCreator.GetInflowNodes(inflowObjects, allProcesses, assets);
    }
}
