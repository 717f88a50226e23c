/*
 * Describes a directed edge between two diagram nodes, with node counters, the flow ids it carries
 * and a manual flag.
 */
namespace Brivitro.Application.Features.DataLineage.Models;

public class DataLineageLink
{
    public string NodeIdFrom { get; set; }
    public int NodeCounterFrom { get; set; }
    public string NodeIdTo { get; set; }
    public int NodeCounterTo { get; set; }
    public IEnumerable<int> FlowIds { get; set; }
    public bool IsManual { get; set; }

    /// <summary>
    /// Equality uses only the two node ids, so a set keeps one edge per node pair.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is not DataLineageLink objectToCompare)
        {
            return false;
        }

        return NodeIdTo == objectToCompare.NodeIdTo && NodeIdFrom == objectToCompare.NodeIdFrom;
    }
    public override int GetHashCode()
    {
        return HashCode.Combine(NodeIdFrom, NodeIdTo);
    }
}
