/*
 * Supplies two id-and-object-type pairs for linking: one for the element and one for its parent
 * object. None of the four values is nullable.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    public interface IElementTermDraggable
    {
        int ElementIdForLinking { get; }
        SharedObjectTypeEnum.ObjectType ElementTypeForLinking { get; }
        int ParentObjectIdForLinking { get; }
        SharedObjectTypeEnum.ObjectType ParentObjectTypeForLinking { get; }
    }
}
