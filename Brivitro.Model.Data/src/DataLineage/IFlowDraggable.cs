/*
 * Describes a draggable flow item by its id, object type, container and naming data, plus a
 * subtype, an optional source and a deleted flag. Only the id, container id, title, schema and
 * base name are settable.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.DataLineage
{
    public interface IFlowDraggable
    {
        int Id { get; set; }
        SharedObjectTypeEnum.ObjectType ObjectType { get; }
        int ContainerId { get; set; }
        string ContainerTitle { get; }
        string Title { get; set; }
        string Schema { get; set; }
        bool ShowSchema { get; }
        bool IsNormalObject { get; }
        string BaseName { get; set; }
        SharedObjectSubtypeEnum.ObjectSubtype Subtype { get; }
        UserTypeEnum.UserType? Source { get; }
        bool Deleted { get; }
    }
}
