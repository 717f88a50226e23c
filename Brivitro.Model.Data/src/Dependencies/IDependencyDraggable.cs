/*
 * Has the same members as the flow draggable contract and adds an optional database type for the
 * container. Only the id, container id, title, schema and base name are settable. Source may be
 * null, but Subtype and ObjectType may not.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Dependencies
{
    public interface IDependencyDraggable
    {
        int Id { get; set; }
        SharedObjectTypeEnum.ObjectType ObjectType { get; }
        int ContainerId { get; set; }
        string ContainerTitle { get; }
        SharedDatabaseTypeEnum.DatabaseType? ContainerDatabaseType { get; }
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
