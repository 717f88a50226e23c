/*
 * Builds the graph nodes for a data source lineage view from a context object and its inflow and
 * outflow neighbours. Every node is built through the same builder chain: node id, object details
 * looked up from the data sources, and ports from the assets. Inflow and outflow nodes also record
 * that object's external flow count on the matching side, and the context node is marked as the
 * context. All nodes are merged into one distinct sequence.
 */
using Brivitro.Application.Features.DataLineage.Builders;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataLineage.Creators;

public class DataLineageNodeCreator
{
    public static IEnumerable<DataLineageNode> CreateNodes(DataLineageDataSourceContext contextObject, IList<DataLineageDataSourceContext> inflowObjects, IList<DataLineageDataSourceContext> outflowObjects, 
        IList<SimpleDataSourceDTO> dataSources, IList<BaseAssetModel> assets)
    {
        // The context node is built eagerly, while the inflow and outflow sequences stay deferred
        // until the result is enumerated.
        var contextNode = GetContextNode(contextObject, dataSources, assets);
        var inflowNodes = GetInflowNodes(inflowObjects, dataSources, assets);
        var outflowNodes = GetOutflowNodes(outflowObjects, dataSources, assets);

        // Distinct removes an object that appears among both inflows and outflows or equals the
        // context object, and keeps whichever node comes first. Inflow nodes come before outflow
        // nodes and the context node comes last, so the context node only survives when no
        // neighbour node is equal to it.
        return inflowNodes
            .Concat(outflowNodes)
            .Append(contextNode)
            .Distinct();
    }

    public static IEnumerable<DataLineageNode> GetInflowNodes(IList<DataLineageDataSourceContext> flowObjects, IList<SimpleDataSourceDTO> dataSources, IList<BaseAssetModel> assets) 
        => GetNodes(flowObjects, dataSources, assets, (builder, obj) => builder.AppendInFlowCount(obj.ExternalFlowsCount));
    public static IEnumerable<DataLineageNode> GetOutflowNodes(IList<DataLineageDataSourceContext> flowObjects, IList<SimpleDataSourceDTO> dataSources, IList<BaseAssetModel> assets)
       => GetNodes(flowObjects, dataSources, assets, (builder, obj) => builder.AppendOutFlowCount(obj.ExternalFlowsCount));

    /// <summary>
    /// This is the shared builder chain for neighbour nodes. The delegate adds the side-specific
    /// flow count before Build runs.
    /// </summary>
    private static IEnumerable<DataLineageNode> GetNodes(IList<DataLineageDataSourceContext> flowObjects, IList<SimpleDataSourceDTO> dataSources, IList<BaseAssetModel> assets,
        Action<DataLineageNodeBuilder, DataLineageDataSourceContext> extendedBuilderAction)
        => flowObjects.Select(flowObject =>
        {
            // A new builder is created for each flow object, so nodes never share builder state.
            var builder = new DataLineageNodeBuilder().AppendNodeId(flowObject.Object).AppendObject(flowObject.Object, dataSources).AppendPorts(flowObject, assets);

            extendedBuilderAction.Invoke(builder, flowObject);

            return builder.Build();
        });

    /// <summary>
    /// Unlike neighbour nodes, the context node gets no flow count and is flagged with
    /// AppendIsContextNode.
    /// </summary>
    private static DataLineageNode GetContextNode(DataLineageDataSourceContext contextObject, IList<SimpleDataSourceDTO> dataSources, IList<BaseAssetModel> assets)
        => new DataLineageNodeBuilder().AppendNodeId(contextObject.Object).AppendObject(contextObject.Object, dataSources).AppendIsContextNode().AppendPorts(contextObject, assets).Build();
}
