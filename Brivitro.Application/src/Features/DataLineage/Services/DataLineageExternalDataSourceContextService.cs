/*
 * Enriches data-source lineage context objects with the flows that tie them to sources outside the
 * context. Each public method loads cached flows for the context objects' ids through the unit of
 * work. It normalizes them and groups the ones touching a context object by that object's id. Each
 * group goes to a private overload of the same name, which mutates the matching context object
 * rather than returning a result. The inflow path mirrors the outflow path by swapping inflow and
 * outflow ids, From and To, and the first-inflow and last-outflow searches.
 */
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.Application.Features.DataLineage.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence;
using System.Linq;

namespace Brivitro.Application.Features.DataLineage.Services;

/// <summary>
/// Holds no state besides the unit of work; all results are written into the context objects passed
/// in.
/// </summary>
internal class DataLineageExternalDataSourceContextService : IDataLineageExternalDataSourceContextService
{
    private readonly IUnitOfWork _unitOfWork;

    public DataLineageExternalDataSourceContextService(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async System.Threading.Tasks.Task AppendExternalOutflowContext(IList<DataLineageContextDataFlow> contextFlows, IList<DataLineageDataSourceContext> contextObjects, CancellationToken cancellationToken = default)
    {
        // Nothing is loaded when contextFlows is null or empty, even if contextObjects has
        // entries.
        if (contextFlows.IsNullOrEmpty())
        {
            return;
        }

        // These ids serve both as the repository filter and as the set that decides which
        // normalized flows are kept below.
        var contextDataSourceIds = contextObjects.Select(obj => obj.Object.ObjectId).ToList();

        var dataSourceIdsOutflows = await _unitOfWork.CacheDataFlowsRepository.GetOutflowCacheDataFlowsByDataSourceIds(contextDataSourceIds, cancellationToken);
        // An empty result ends the call with every context object left unchanged.
        if (!dataSourceIdsOutflows.Any())
        {
            return;
        }

        var normalizedFlow = DataLineageCacheFlowNormalizer.Normalize(dataSourceIdsOutflows);

        // Keeps flows whose inflow id is a context data source and groups them by that id, so
        // flows into ids 7, 7 and 9 give groups 7 and 9.
        var flowsLinkedToContextDataSources = normalizedFlow
            .Where(flow => contextDataSourceIds.Contains(flow.InflowObjectDatabaseId))
            .GroupBy(flow => flow.InflowObjectDatabaseId);

        foreach (var gr in flowsLinkedToContextDataSources)
        {
            // When several context objects share an id, only the first one receives the group.
            var contextObject = contextObjects.FirstOrDefault(obj => obj.Object.ObjectId == gr.Key);
            if (contextObject is not null)
            {
                // Resolves to the private synchronous overload because the first argument is a
                // single context object, so nothing is awaited here.
                AppendExternalOutflowContext(contextObject, contextFlows, gr.ToList());
            }
        }
    }

    public async System.Threading.Tasks.Task AppendExternalInflowContext(IList<DataLineageContextDataFlow> contextFlows, IList<DataLineageDataSourceContext> contextObjects, CancellationToken cancellationToken = default)
    {
        if (contextFlows.IsNullOrEmpty())
        {
            return;
        }

        var contextDataSourceIds = contextObjects.Select(obj => obj.Object.ObjectId).ToList();

        // Unlike the outflow path, the cached flows are grouped by their outflow id further down.
        var dataSourceIdsInflows = await _unitOfWork.CacheDataFlowsRepository.GetInflowCacheDataFlowsByDataSourceIds(contextDataSourceIds, cancellationToken);
        if (!dataSourceIdsInflows.Any())
        {
            return;
        }

        var flowsLinkedToContextDataSources = DataLineageCacheFlowNormalizer
            .Normalize(dataSourceIdsInflows)
            .Where(flow => contextDataSourceIds.Contains(flow.OutflowObjectDatabaseId))
            .GroupBy(flow => flow.OutflowObjectDatabaseId);

        foreach (var gr in flowsLinkedToContextDataSources)
        {
            var contextObject = contextObjects.FirstOrDefault(obj => obj.Object.ObjectId == gr.Key);
            if (contextObject is not null)
            {
                AppendExternalInflowContext(contextObject, contextFlows, gr.ToList());
            }
        }
    }

    /// <summary>
    /// Uses the context flows that leave the external source to get left-to-right transforms, whose
    /// To objects join the source's flow children as targets for the first-inflow search.
    /// </summary>
    private void AppendExternalOutflowContext(DataLineageDataSourceContext externalDataSource, IList<DataLineageContextDataFlow> contextFlowsLinkedToExternal, IList<DataLineageContextDataFlow> externalFlows)
    {
        var externalDataSourceId = externalDataSource.Object.ObjectId;

        var directRelationIn = contextFlowsLinkedToExternal
            .Where(flow => flow.OutflowObjectDatabaseId == externalDataSourceId)
            .ToList();

        var internalForwardTransformsToContexts = DataLineageFlowTransformer.GetInternalLeftToRight(externalDataSourceId, directRelationIn, externalFlows);

        var objectsAffectedByContext = internalForwardTransformsToContexts.Select(transform => transform.To.Object);

        var flowsAffectedByContext = DataLineageFlowFinder.FindFirstInflows(externalFlows, externalDataSourceId, externalDataSource.GetFlowChildren().Concat(objectsAffectedByContext));

        // Distinct outflow ids are counted, so affected flows from A, A and B give 2.
        var externalFlowSourcesCount = flowsAffectedByContext.Select(flow => flow.OutflowObjectDatabaseId).Distinct().Count();
        externalDataSource
            .AddToLinkedChildren(internalForwardTransformsToContexts)
            .SetExternalFlowsCount(externalFlowSourcesCount);
    }

    /// <summary>
    /// Mirror of the outflow overload, using context flows that enter the external source,
    /// right-to-left transforms with their From objects, and the last-outflow search.
    /// </summary>
    private void AppendExternalInflowContext(DataLineageDataSourceContext externalDataSource, IList<DataLineageContextDataFlow> contextFlowsLinkedToExternal, IList<DataLineageContextDataFlow> externalFlows)
    {
        var externalDataSourceId = externalDataSource.Object.ObjectId;

        var directRelationOut = contextFlowsLinkedToExternal
            .Where(flow => flow.InflowObjectDatabaseId == externalDataSourceId)
            .ToList();

        var internalReverseTransformsToContexts = DataLineageFlowTransformer.GetInternalRightToLeft(externalDataSourceId, directRelationOut, externalFlows);

        var objectsAffectedByContext = internalReverseTransformsToContexts.Select(transform => transform.From.Object);

        var flowsAffectedByContext = DataLineageFlowFinder.FindLastOutflows(externalFlows, externalDataSourceId, externalDataSource.GetFlowChildren().Concat(objectsAffectedByContext));

        // Here the distinct count is taken over inflow ids, the far side of the last outflows.
        var externalFlowSourcesCount = flowsAffectedByContext.Select(flow => flow.InflowObjectDatabaseId).Distinct().Count();
        externalDataSource
            .AddToLinkedChildren(internalReverseTransformsToContexts)
            .SetExternalFlowsCount(externalFlowSourcesCount);
    }
}
