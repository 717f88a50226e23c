/*
 * Describes a link from a port on one node to a port on another, with the flow ids behind it,
 * transformation and description text, and a manual flag.
 */
namespace Brivitro.Application.Features.DataLineage.Models;

public class DataLineagePortLink
{
    public string PortIdFrom { get; set; }
    public string NodeIdFrom { get; set; }
    public string PortIdTo { get; set; }
    public string NodeIdTo { get; set; }
    public IList<int> FlowIds { get; set; } = new List<int>();
    public string Transformation { get; set; }
    public string Description { get; set; }
    public bool IsManual { get; set; }

    /// <summary>
    /// Identity is the two port ids and two node ids; flow ids, texts and IsManual are ignored, so
    /// a set keeps one link per port pair.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is not DataLineagePortLink objectToCompare)
        {
            return false;
        }

        return PortIdFrom == objectToCompare.PortIdFrom
            && PortIdTo == objectToCompare.PortIdTo
            && NodeIdFrom == objectToCompare.NodeIdFrom
            && NodeIdTo == objectToCompare.NodeIdTo;
    }
    public override int GetHashCode()
    {
        return HashCode.Combine(PortIdFrom, PortIdTo, NodeIdFrom, NodeIdTo);
    }
}
