/*
 * Builds a DataLineageNode for a data source in the lineage graph through Append calls on one
 * instance, which Build returns. The node id is a key made from the linked object's type and id.
 * The object part comes from the first matching entry in a data source list, or from a placeholder
 * flagged IsUnknown when nothing matches. AppendPorts turns the flow object's children, grouped by
 * object type, into group ports. Each group port holds per-object child ports made with
 * DataLineagePortBuilder, unless the flow object has more children than its limit. Null inputs
 * leave the node unchanged.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataLineage.Builders;

public class DataLineageNodeBuilder
{
    private readonly DataLineageNode model = new();

    public DataLineageNode Build()
    {
        return model;
    }

    public DataLineageNodeBuilder AppendNodeId(ILink obj)
    {
        // A null link leaves NodeId unset.
        if (obj is not null)
        {
            model.NodeId = DataLineageKeyCreator.GetKey(obj.ObjectType, obj.ObjectId);
        }

        return this;
    }

    public DataLineageNodeBuilder AppendObject(ILink dataSource, IList<SimpleDataSourceDTO> dataSources)
    {
        if (dataSource is null || dataSources is null)
        {
            return this;
        }

        // Matched by id only, not by type, so the first data source with that id is used.
        var dataSourceDTO = dataSources.FirstOrDefault(ds => ds.Id == dataSource.ObjectId);

        if (dataSourceDTO is null)
        {
            // An unmatched link still yields a node, carrying the link's own id and type and a
            // fixed display name.
            model.Object = CreateUnknownLinkedAssetObjectDTO(dataSource);
            model.IsUnknown = true;
            
            return this;
        }
        
        model.Object = new LinkedAssetObjectDTO()
        {
            Id = dataSourceDTO.Id,
            DisplayName = dataSourceDTO.DisplayName,
            Type = new ValueNameDTO(dataSourceDTO.Class),
            SubType = new ValueNameDTO(dataSourceDTO.Type),
        };

        return this;
    }

    public DataLineageNodeBuilder AppendIsContextNode()
    {
        model.IsContextNode = true;
        return this;
    }
    
    public DataLineageNodeBuilder AppendOutFlowCount(int value)
    {
        model.OutFlowCount = value;
        return this;
    }

    public DataLineageNodeBuilder AppendInFlowCount(int value)
    {
        model.InFlowCount = value;
        return this;
    }

    public DataLineageNodeBuilder AppendPorts(
        BaseDataLineageDataSourceContext flowObject, IList<BaseAssetModel> assets)
    {
        // With no children there are no ports, and FlowPorts and Ports keep their initial values.
        if (flowObject is null || !flowObject.ChildrenByObjectType.Any())
        {
            return this;
        }

        model.FlowPorts = flowObject.GetFlowChildren();
        model.Ports = flowObject.ChildrenByObjectType
            .Select(gr =>
            {
                // The group port's Count is the number of object ids in the group, and its port id
                // is the group's own key rather than a key made by DataLineageKeyCreator.
                var groupPortBuilder = new DataLineagePortBuilder()
                    .SetIsObjectTypeGroup()
                    .SetHasLink()
                    .SetObject(gr.Key, gr.Value.ObjectIds.Count)
                    .SetPortId(gr.Value.Key);

                // Over the limit only one group port per object type is emitted, and no child
                // ports are built.
                if (flowObject.HasMoreChildrenThanLimit)
                {
                    return groupPortBuilder.Build();
                }

                // Each id is paired with the group's type, so both the child port id and the asset
                // lookup use the type too; an id with no matching asset still gets a port, but one
                // without an Object.
                var children = gr.Value.ObjectIds
                    .Select(objectId => new ObjectIdWithType(objectId, gr.Key))
                    .Select(link => new DataLineagePortBuilder()
                        .SetObject(link, assets)
                        .SetPortId(link)
                        .SetHasLink()
                        .Build());

                // SetChildren sorts these children by display name.
                return groupPortBuilder.SetChildren(children).Build();
            })
            .Distinct()
            .OrderByObjectType(port => port.Object.Type.Value)
            .ToList();
        
        return this;
    }

    /// <summary>
    /// SubType is left unset because the link carries only an id and a type.
    /// </summary>
    private LinkedAssetObjectDTO CreateUnknownLinkedAssetObjectDTO(ILink link)
    {
        return new LinkedAssetObjectDTO()
        {
            Id = link.ObjectId,
            DisplayName = "Unknown Data Source",
            Type = new ValueNameDTO(link.ObjectType),
        };
    }
}
