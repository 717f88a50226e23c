/*
 * Builds object-level data lineage diagrams and flow lists for one asset. It takes element flows
 * from the flows query service, elements from the elements service, and node and flow data from
 * the nodes service, then turns them into nodes, links and ports with static mappers. Context
 * lineage joins an inflow half and an outflow half around a context node, and element lineage
 * reruns it for the element's parent. The query object is changed between steps by
 * SetContextObjectFlow, so each direction's setup must run right before that direction's data
 * fetch.
 */
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;
using Brivitro.Repository.Services.Features.DataLineage.Interfaces;
using Brivitro.Repository.Services.Features.DataLineage.Interfaces.Queries;
using Brivitro.Repository.Services.Features.DataLineage.Models;
using Brivitro.Repository.Services.Features.DataLineage.Models.Queries;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;
using Brivitro.Repository.Services.Features.LinkedAssets.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.Mappers;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.Utils;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Services;

public class ObjectDataLineageService : IObjectDataLineageService
{
    private readonly IDataLineageElementsService dataLineageElementsService;
    private readonly IDataLineageNodesService dataLineageNodesService;
    private readonly IDataColumnsFlowsQueryService dataColumnsFlowsQueryProvider;
    private readonly IBaseAssetQueryService baseAssetQueryService;

    public ObjectDataLineageService(
        IDataLineageElementsService dataLineageElementsService,
        IDataLineageNodesService dataLineageNodesService,
        IDataColumnsFlowsQueryService dataColumnsFlowsQueryProvider, IBaseAssetQueryService baseAssetQueryService)
    {
        this.dataLineageElementsService = dataLineageElementsService;
        this.dataLineageNodesService = dataLineageNodesService;
        this.dataColumnsFlowsQueryProvider = dataColumnsFlowsQueryProvider;
        this.baseAssetQueryService = baseAssetQueryService;
    }

    /// <summary>
    /// Fetches element flows once, with no direction, and shares them, the elements and the port
    /// dictionary between the inflow and outflow halves. The context node is added last, after both
    /// halves.
    /// </summary>
    public async Task<DataLineageDiagram> GetContextLineage(
        GetObjectDataLineageBaseQuery query,
        CancellationToken ct)
    {
        var elementFlows = await this.dataColumnsFlowsQueryProvider.GetElementFlows(new GetElementFlowsQuery(query),
            ct);

        // With SkipObjectFlows set and no element flows, returns an empty diagram without touching
        // the nodes service; GetElementContextLineage always sets this flag, so an element with no
        // flows yields nothing.
        if (query.SkipObjectFlows && !elementFlows.Any())
        {
            return new DataLineageDiagram();
        }

        var selfReferencedElementIds = SelfReferencedElementCollector.GetSelfReferencedElementIds(elementFlows);
        // The null-conditional makes the whole list null when DirectColumnsIds is null, even if
        // self-referenced ids exist; with DirectColumnsIds [5] and self-referenced [9] the filter
        // is [5, 9].
        var filterColumnIds = query.DirectColumnsIds?.Concat(selfReferencedElementIds).ToList();

        var elements = await this.dataLineageElementsService.GetElements(elementFlows, ct);
        // Port links for both directions are built once, shared by both halves and handed to the
        // diagram as a whole.
        var portLinks = PortLinkMapper.Map(elementFlows, query, getInflow: true, getOutflow: true);
        var portDictionary = PortMapper
            .MapToPortDictionaryWithContextObject(elementFlows, elements, portLinks, query);

        // Called for its effect on query, which GetFlowData then reads; it must come before the
        // inflow fetch and be reset for OUT before the outflow fetch, or the outflow half would
        // reuse the IN setup.
        query.SetContextObjectFlow(filterColumnIds, elementFlows, FlowDirectionEnum.Direction.IN);
        var inflowNodesAndLinks =
            await this.GetNodesAndLinks(query, portDictionary, FlowDirectionEnum.Direction.IN, elementFlows, ct);
        // The diagram starts from the inflow half; outflow nodes and links are appended to it.
        var diagram = new DataLineageDiagram(inflowNodesAndLinks.Nodes, inflowNodesAndLinks.Links, portLinks);

        query.SetContextObjectFlow(filterColumnIds, elementFlows, FlowDirectionEnum.Direction.OUT);
        var outflowNodesAndLinks =
            await this.GetNodesAndLinks(query, portDictionary, FlowDirectionEnum.Direction.OUT, elementFlows, ct);
        diagram.AddNodes(outflowNodesAndLinks.Nodes);
        diagram.AddLinks(outflowNodesAndLinks.Links);

        // Uses the same undirected element flows as both halves.
        var isColumnContextProcessor = GetIsColumnContextProcessor(query, elementFlows);
        var contextNode = await this.GetContextObject(query, portDictionary, isColumnContextProcessor, ct);
        diagram.AddNode(contextNode);

        return diagram;
    }

    /// <summary>
    /// Only columns and parameters are supported, and any other type throws ArgumentException
    /// before any lookup. Both lookups ask for the parent and for permissions to be applied. The
    /// column lookup is awaited, while the parameter lookup returns its queryable directly.
    /// </summary>
    public async Task<DataLineageDiagram> GetElementContextLineage(GetObjectDataLineageBaseQuery query, CancellationToken ct)
    {
        IQueryable<BaseAssetQueryModel> elements = query.ObjectType switch
        {
            SharedObjectTypeEnum.ObjectType.Column => await this.baseAssetQueryService.GetColumns(
                    c => c.ColumnId == query.ObjectId,
                    o => { o.GetParent = true; o.ApplyPermissions = true; }),
            SharedObjectTypeEnum.ObjectType.Parameter => this.baseAssetQueryService.GeParameters(
                    p => p.ParameterId == query.ObjectId,
                    o => { o.GetParent = true; o.ApplyPermissions = true; }),
            _ => throw new ArgumentException("Not supported element type")
        };
        BaseAssetQueryModel element = await elements.FirstOrDefaultAsync(ct);
        // A missing row and a row without a parent both end in ObjectNotFoundException, so lineage
        // is never built for an element on its own.
        if (element?.Parent == null)
        {
            throw new ObjectNotFoundException();
        }
        // Lineage is built for the parent object, keeping IncludeProcessors, and both the context
        // flow and the processor context flow are narrowed to the element's id. Object flows are
        // skipped and ExcludeNoneLinkedElements is set, so the result is the parent's context
        // diagram reduced to that one element.
        var parentQuery = new GetObjectDataLineageBaseQuery(element.Parent.ObjectId, element.Parent.ObjectType)
            .SetIncludeProcessors(query.IncludeProcessors)
            .SetContextObjectFlow(new List<int>{ query.ObjectId });
        var parentDataLineageResult = parentQuery.SetProcessorContextObjectFlow(new List<int> { query.ObjectId }).SetSkipObjectFlows().SetExcludeNoneLinkedElements(true);
        return await this.GetContextLineage(parentDataLineageResult, ct);
    }
    
    /// <summary>
    /// Lists the objects that flow into and out of the query object. Data is fetched for each
    /// direction with an empty element flow list. Nodes are mapped with no ports, only Object and
    /// Container are kept, and each side is ordered by display name.
    /// </summary>
    public async Task<DataLineageFlows> GetContextLineageFlows(GetObjectDataLineageBaseQuery query,
        CancellationToken ct)
    {
        var inflowData = await this.dataLineageNodesService.GetFlowData(query,
            FlowDirectionEnum.Direction.IN, new List<DataColumnsFlows>(), ct);
        var outflowData = await this.dataLineageNodesService.GetFlowData(query,
            FlowDirectionEnum.Direction.OUT, new List<DataColumnsFlows>(), ct);

        var result = new DataLineageFlows()
        {
            Inflows = NodeMapper.Map(inflowData, null, FlowDirectionEnum.Direction.IN)
                .Select(node => new BaseDataLineageObject()
                    {
                        Object = node.Object,
                        Container = node.Container
                    }
                )
                .OrderBy(node => node.Object.DisplayName),
            Outflows = NodeMapper.Map(outflowData, null, FlowDirectionEnum.Direction.OUT)
                .Select(node => new BaseDataLineageObject()
                    {
                        Object = node.Object,
                        Container = node.Container
                    }
                )
                .OrderBy(node => node.Object.DisplayName),
        };
        return result;
    }

    /// <summary>
    /// GetOutflowLineage and GetInflowLineage differ only in the direction they pass to
    /// GetFlowLineage.
    /// </summary>
    public Task<DataLineageDiagram> GetOutflowLineage(GetObjectDataLineageBaseQuery query, CancellationToken ct)
    {
        return this.GetFlowLineage(query, FlowDirectionEnum.Direction.OUT, ct);
    }

    public Task<DataLineageDiagram> GetInflowLineage(GetObjectDataLineageBaseQuery query, CancellationToken ct)
    {
        return this.GetFlowLineage(query, FlowDirectionEnum.Direction.IN, ct);
    }

    /// <summary>
    /// Unlike GetContextLineage, the flows query is limited to one direction, port links are built
    /// only for that direction, and no context node is added.
    /// </summary>
    private async Task<DataLineageDiagram> GetFlowLineage(GetObjectDataLineageBaseQuery query,
        FlowDirectionEnum.Direction direction,
        CancellationToken ct)
    {
        var flowsQuery = new GetElementFlowsQuery(query).AppendDirection(direction);
        var elementFlows = await this.dataColumnsFlowsQueryProvider.GetElementFlows(flowsQuery, ct);
        // This overload takes no column filter and must run before GetFlowData, which reads the
        // query.
        query.SetContextObjectFlow(elementFlows, direction);
        var flowData = await this.dataLineageNodesService.GetFlowData(query, direction, elementFlows, ct);
        var elements = await this.dataLineageElementsService.GetElements(elementFlows, ct);
        var portLinks =
            PortLinkMapper.Map(elementFlows, query, getInflow: direction == FlowDirectionEnum.Direction.IN,
                getOutflow: direction == FlowDirectionEnum.Direction.OUT);
        // Uses the plain port dictionary rather than the context-object variant, passing the
        // query's ExcludeNoneLinkedElements flag.
        var ports = PortMapper.MapToPortDictionary(elementFlows, elements, portLinks, query.ExcludeNoneLinkedElements);
        var contextData = new ObjectIdWithType(query.ObjectId, query.ObjectTypeAsString);

        var nodes = NodeMapper.Map(flowData, ports, direction);
        var links = LinkMapper.Map(flowData, contextData, direction, elementFlows);
        return new DataLineageDiagram(nodes, links, portLinks);
    }

    /// <summary>
    /// Maps one direction's flow data into nodes and links; GetContextLineage calls it once per
    /// direction with the same ports and element flows.
    /// </summary>
    private async Task<(IEnumerable<DataLineageNode> Nodes, IEnumerable<DataLineageLink> Links)> GetNodesAndLinks(
        GetObjectDataLineageBaseQuery query,
        PortDictionaries<DataLineagePort> ports,
        FlowDirectionEnum.Direction direction,
        IList<DataColumnsFlows> elementFlows,
        CancellationToken ct)
    {

        var data = await this.dataLineageNodesService.GetFlowData(query, direction, elementFlows, ct);

        var contextData = new ObjectIdWithType(query.ObjectId, query.ObjectTypeAsString);
        var nodes = NodeMapper.Map(data, ports, direction);
        var links = LinkMapper.Map(data, contextData, direction, elementFlows);
        return (nodes, links);
    }


    /// <summary>
    /// Wraps the context asset in a node that carries the shared ports and the processor flag, and
    /// marks it as the context node.
    /// </summary>
    private async Task<DataLineageNode> GetContextObject(GetObjectDataLineageBaseQuery query,
        PortDictionaries<DataLineagePort> ports,
        bool isColumnContextProcessor, CancellationToken ct)
    {
        var result = await this.dataLineageNodesService.GetContextObject(query, ct);
        return new DataLineageNode(new DataLineageNodeQueryModel()
        {
            Asset = result,
            IsProcessor = isColumnContextProcessor
        }, ports).SetAsContextNode();
    }

    /// <summary>
    /// True when some flow has both ends, neither end is the query object, and the query object is
    /// the processor of either end. Example: for object 7 of type "T", a flow between two other
    /// columns whose inflow process has ProcessorId 7 and ProcessorType "T" returns true.
    /// </summary>
    private bool GetIsColumnContextProcessor(GetObjectDataLineageBaseQuery query, IList<DataColumnsFlows> elementFlows)
    {
        return elementFlows.Any(ef => ef.Inflow is not null && ef.Outflow is not null &&
                                      !(ef.Inflow.ObjectId == query.ObjectId &&
                                        ef.Inflow.ObjectType == query.ObjectTypeAsString)
                                      && !(ef.Outflow.ObjectId == query.ObjectId &&
                                           ef.Outflow.ObjectType == query.ObjectTypeAsString)
                                      && ((ef.Inflow.Process.ProcessorId == query.ObjectId &&
                                           ef.Inflow.Process.ProcessorType == query.ObjectTypeAsString)
                                          || (ef.Outflow.Process.ProcessorId == query.ObjectId &&
                                              ef.Outflow.Process.ProcessorType == query.ObjectTypeAsString)));
    }
}
