/*
 * Builds a diagram node from a lineage query row, keyed by object type and id, and lets the caller
 * cast it as the context node, an inflow node or an outflow node. Each SetAs method sets the flow
 * counts for that role, takes the matching ports from the shared PortDictionaries and copies the
 * processor flag from the row. The SetAs methods read data, so they are meant for nodes built with
 * the second constructor.
 */
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;

namespace Brivitro.Application.Features.DataLineage.Models;

public class DataLineageNode : BaseDataLineageObject
{
    private readonly DataLineageNodeQueryModel data;
    private readonly PortDictionaries<DataLineagePort> portsDictionary;

    public string NodeId { get; set; }
    public bool IsContextNode { get; set; }
    public bool IsProcessor { get; set; }
    public IList<DataLineagePort> Ports { get; set; } = new List<DataLineagePort>();
    public IList<ObjectIdWithType> FlowPorts { get; set; }
    public int? OutFlowCount { get; set; }
    public int? InFlowCount { get; set; }
    public bool IsUnknown { get; set; }

    public DataLineageNode()
    {
    }

    public DataLineageNode(DataLineageNodeQueryModel data, PortDictionaries<DataLineagePort> portsDictionary)
        : base(data.Asset)
    {
        this.data = data;
        this.portsDictionary = portsDictionary;
        NodeId = DataLineageKeyCreator.GetKey(data.Asset.ObjectType, data.Asset.ObjectId);
    }

    public DataLineageNode SetAsContextNode()
    {
        IsContextNode = true;

        // The context node shows no flow counts, and its ports come from ContextObjectPorts rather
        // than from a direction.
        InFlowCount = null;
        OutFlowCount = null;
        Ports = GetPorts();

        SetIsProcessor();

        return this;
    }

    public DataLineageNode SetAsInflowNode()
    {
        // data.Count becomes the inflow count, and only ports stored under (IN, NodeId) are shown.
        InFlowCount = data.Count;
        OutFlowCount = null;
        IsContextNode = false;
        Ports = GetPorts(Shared.Enums.FlowDirectionEnum.Direction.IN);

        SetIsProcessor();

        return this;
    }

    public DataLineageNode SetAsOutflowNode()
    {
        OutFlowCount = data.Count;
        InFlowCount = null;
        IsContextNode = false;
        Ports = GetPorts(Shared.Enums.FlowDirectionEnum.Direction.OUT);

        SetIsProcessor();

        return this;
    }

    /// <summary>
    /// Role and counts take part in equality, so one object as an inflow node and as an outflow
    /// node stays two nodes.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is not DataLineageNode objectToCompare)
        {
            return false;
        }

        return NodeId == objectToCompare.NodeId
            && IsContextNode == objectToCompare.IsContextNode
            && InFlowCount == objectToCompare.InFlowCount
            && OutFlowCount == objectToCompare.OutFlowCount;
    }
    public override int GetHashCode()
    {
        return HashCode.Combine(NodeId, InFlowCount, OutFlowCount);
    }

    /// <summary>
    /// A null direction reads context ports by NodeId; otherwise the key is the (direction, NodeId)
    /// pair. A missing dictionary or key gives an empty list, never null.
    /// </summary>
    private IList<DataLineagePort> GetPorts(Shared.Enums.FlowDirectionEnum.Direction? direction = null)
    {
        if (portsDictionary == null)
        {
            return new List<DataLineagePort>();
        }

        if (!direction.HasValue)
        {
            portsDictionary.ContextObjectPorts.TryGetValue(NodeId, out var ports);
            return ports ?? new List<DataLineagePort>();
        }

        var key = (direction.Value, NodeId);

        portsDictionary.FlowPorts.TryGetValue(key, out var flowPorts);

        return flowPorts ?? new List<DataLineagePort>();
    }

    private void SetIsProcessor()
    {
        IsProcessor = data.IsProcessor;
    }
}
