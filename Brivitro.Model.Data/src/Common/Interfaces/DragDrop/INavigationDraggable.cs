/*
 * Identifies a navigation item by its id and object type, along with the id and object type of its
 * container.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    public interface INavigationDraggable
    {
        int Id { get; }
        SharedObjectTypeEnum.ObjectType ObjectType { get; }
        int ContainerId { get; }
        SharedObjectTypeEnum.ObjectType ContainerObjectType { get; }
    }
}
