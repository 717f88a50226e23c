/*
 * Exposes a read-only type id for a draggable term, which may be null.
 */
namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    public interface IDraggableTerm
    {
        int? TypeId { get; }
    }
}
