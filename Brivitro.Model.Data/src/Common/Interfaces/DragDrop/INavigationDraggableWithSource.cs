/*
 * Adds a required user-type Source to the navigation draggable members.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    public interface INavigationDraggableWithSource : INavigationDraggable
    {
        UserTypeEnum.UserType Source { get; }
    }
}
