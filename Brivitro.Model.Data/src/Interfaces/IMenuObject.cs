using Brivitro.Model.Data.OtherObjects;

namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// A menu entry that has a navigation node.
    /// </summary>
    public interface IMenuObject : IBaseMenuObject
    {
        NodeForHyperLinkEdit ObjectNode { get; }
    }
}
