/*
 * Produces port-to-port links between lineage nodes from each object's linked children. Each end
 * of a link is resolved to a port id by GetPortId. When an object has more children than the
 * limit, all children of one type share a single group port instead of having a port each. Links
 * whose two ends resolve to the same port id are dropped, and duplicates are removed.
 */
using Brivitro.Application.Features.DataLineage.Builders;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Application.Features.DataLineage.Creators;

public static class DataLineagePortLinksCreator
{
    /// <summary>
    /// Ends are resolved against the flow object first and then the context object, so a link can
    /// connect a neighbour's port to a context port.
    /// </summary>
    public static IEnumerable<DataLineagePortLink> CreateFlowDataSourcePortLinks(BaseDataLineageDataSourceContext contextObject, IList<DataLineageDataSourceContext> flowObjects)
        => flowObjects.SelectMany(flowObject => flowObject.LinkedChildren.Select(link => new DataLineagePortLinkBuilder()
            .SetNodeIdFrom(link.From.Parent)
            .SetPortIdFrom(GetPortId(link.From, [flowObject, contextObject]))
            .SetNodeIdTo(link.To.Parent)
            .SetPortIdTo(GetPortId(link.To, [flowObject, contextObject]))
            .Build()))
            .Where(portLink => portLink.PortIdFrom != portLink.PortIdTo).Distinct();


    /// <summary>
    /// Only links that stay inside one parent object are kept, which gives the context node's
    /// internal port connections.
    /// </summary>
    public static IEnumerable<DataLineagePortLink> CreateContextDataSourcePortLinks(DataLineageDataSourceContext contextObject)
       => contextObject.LinkedChildren.Where(link => link.From.Parent == link.To.Parent)
           .Select(link => new DataLineagePortLinkBuilder()
                .SetNodeIdFrom(link.From.Parent)
                .SetPortIdFrom(GetPortId(link.From, [contextObject]))
                .SetNodeIdTo(link.To.Parent)
                .SetPortIdTo(GetPortId(link.To, [contextObject]))
                .Build())
           .Where(portLink => portLink.PortIdFrom != portLink.PortIdTo).Distinct();


    /// <summary>
    /// Returns null when the linked object's parent matches none of the given objects. The equal-id
    /// filter in the callers then drops the link if both ends are null.
    /// </summary>
    private static string GetPortId(DataLineageLinkedObject linkedObject, BaseDataLineageDataSourceContext[] flowObjects)
    {
        // The first match wins, so with [flowObject, contextObject] a parent id shared by both
        // resolves to the flow object.
        var contextObjectWithFlows = flowObjects.FirstOrDefault(obj => obj.Object.ObjectId == linkedObject.Parent.ObjectId);

        if (contextObjectWithFlows == null)
            return null;

        var childrenProperties = contextObjectWithFlows.ChildrenByObjectType[linkedObject.Object.ObjectType];
        
        bool hasMoreChildrenThanLimit = contextObjectWithFlows.HasMoreChildrenThanLimit;

        // With 3 children and a limit of 2, every child of one type gets that type group's key.
        // Otherwise each child gets a key such as "Table_12".
        return hasMoreChildrenThanLimit
            ? childrenProperties.Key
            : DataLineageKeyCreator.GetKey(linkedObject.Object.ObjectType, linkedObject.Object.ObjectId);
    }

}
