/*
 * Adds an optional parent id to the navigation draggable members.
 */
namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    public interface INavigationDraggableWithHierarchicalStructure : INavigationDraggable
    {
        int? ParentId { get; }
    }
}
