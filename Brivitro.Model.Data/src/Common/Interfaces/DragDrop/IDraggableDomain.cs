/*
 * Exposes a read-only database class for a draggable domain item, which may be null.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    public interface IDraggableDomain
    {
        SharedDatabaseClassEnum.DatabaseClass? Class { get; }
    }
}
