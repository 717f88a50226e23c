/*
 * Exposes read-only object and documentation nodes of type NodeForHyperLinkEdit.
 * IObjectLinkedToLookup declares settable nodes with the same names without inheriting this
 * contract.
 */
using Brivitro.Model.Data.OtherObjects;

namespace Brivitro.Model.Data.StewardHub.Interfaces
{
    public interface IObjectWithNodesForHyperlinkEdit
    {
        NodeForHyperLinkEdit ObjectNode { get; }
        NodeForHyperLinkEdit DocumentationNode { get; }
    }
}
