/*
 * Holds one repository object's identity, naming and status, read from a DbDataReader row. It
 * exposes them to navigation drag-and-drop through INavigationDraggable, with the object's
 * database as the container. Initialize fills this class's columns and then hands the same row to
 * the base class for the rest.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Shared.Enums;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// A repository object (table, procedure, report ...) of one database, with its custom fields.
    /// external_id is not read here; the subclasses that have it read it.
    /// </summary>
    public abstract class BaseDataObjectWithCustomFields : BaseDataObjectFromDatabaseWithCustomFields, IBaseDataObjectWithCustomFields, INavigationDraggable
    {
        public int Id { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string ExternalId { get; set; }

        /// <summary>
        /// An ObjectType string that StringToType does not recognise gives the enum's default value
        /// rather than an error.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType).GetValueOrDefault();

        /// <summary>
        /// Example: name "orders" with title "Orders" gives "orders (Orders)"; a null or empty
        /// title gives just "orders".
        /// </summary>
        public string NameWithTitle => String.IsNullOrEmpty(Title) ? Name : Name + " (" + Title + ")";

        /// <summary>
        /// The object's container is its database (documentation).
        /// </summary>
        public int ContainerId => DatabaseId;
        public SharedObjectTypeEnum.ObjectType ContainerObjectType => SharedObjectTypeEnum.ObjectType.Database;

        /// <summary>
        /// Explicit, so drag-and-drop sees the enum while the public ObjectType stays the raw
        /// string.
        /// </summary>
        SharedObjectTypeEnum.ObjectType INavigationDraggable.ObjectType => ObjectTypeEnum;

        public BaseDataObjectWithCustomFields() { }

        /// <summary>
        /// Initialize is virtual, so a subclass override runs here, before the subclass constructor
        /// body.
        /// </summary>
        public BaseDataObjectWithCustomFields(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// This class's columns are read first; base.Initialize then reads the rest of the same
        /// row.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            Id = data.Field<int>("id");
            Schema = data.Field<string>("schema");
            Name = data.Field<string>("name");
            Title = data.Field<string>("title");
            ObjectType = data.Field<string>("object_type");
            Subtype = data.FieldOrDefault<string>("subtype");
            Source = data.FieldOrDefault<string>("source");
            Status = data.FieldOrDefault<string>("status");
            base.Initialize(data);
        }
    }
}
