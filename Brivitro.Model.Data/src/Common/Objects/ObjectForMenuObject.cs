/*
 * Carries a navigation-menu object and its owning database. Initialize reads them from one
 * DbDataReader row, and Reload refreshes them in place from another instance with the same id. The
 * type and subtype strings are turned into the shared enums on demand, and DisplayName builds the
 * label from the name and the title.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// An object (table, view, procedure ...) as listed in the navigation menu of a documentation.
    /// </summary>
    public class ObjectForMenuObject : IInitializable, IReloadableObject
    {
        public int Id { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseClass { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }

        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType).GetValueOrDefault();
        /// <summary>
        /// Depends on ObjectTypeEnum as well as on Subtype, so both strings must be set before this
        /// is read.
        /// </summary>
        public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtypeEnum => SharedObjectSubtypeEnum.StringToType(ObjectTypeEnum, Subtype);

        /// <summary>
        /// The object's own name, without its title.
        /// </summary>
        public string BaseName => Name;

        /// <summary>
        /// "name (title)", or the bare name when there is no title.
        /// </summary>
        public virtual string DisplayName => String.IsNullOrEmpty(Title) ? BaseName : BaseName + " (" + Title + ")";

        public ObjectForMenuObject() { }

        /// <summary>
        /// Calls the virtual Initialize, so a subclass override runs before that subclass's
        /// constructor body.
        /// </summary>
        public ObjectForMenuObject(DbDataReader data)
        {
            Initialize(data);
        }

        public virtual void Initialize(DbDataReader data)
        {
            Id = data.Field<int>("id");
            // The database columns use FieldOrDefault, so DatabaseId is 0 and the database strings
            // are null when a query leaves them out.
            DatabaseId = data.FieldOrDefault<int>("database_id");
            DatabaseTitle = data.FieldOrDefault<string>("database_title");
            DatabaseType = data.FieldOrDefault<string>("database_type");
            DatabaseClass = data.FieldOrDefault<string>("database_class");
            Schema = data.Field<string>("schema");
            Name = data.Field<string>("name");
            Title = data.Field<string>("title");
            ObjectType = data.Field<string>("object_type");
            Subtype = data.FieldOrDefault<string>("subtype");
            Source = data.FieldOrDefault<string>("source");
            Status = data.FieldOrDefault<string>("status");
        }

        /// <summary>
        /// Copies the data of the same object (same id) read again.
        /// </summary>
        public virtual void Reload(object inputObject)
        {
            // A null input, another type or a different id throws ArgumentException before
            // anything is copied.
            if (!(inputObject is ObjectForMenuObject input) || input.Id != Id)
                throw new ArgumentException($"Wrong object passed for reloading the object with id {Id}");
            // Copies the same properties Initialize sets, except Id, which already matches; a
            // property added to Initialize must be added here too, or a reload keeps its old
            // value.
            DatabaseId = input.DatabaseId;
            DatabaseTitle = input.DatabaseTitle;
            DatabaseType = input.DatabaseType;
            DatabaseClass = input.DatabaseClass;
            Schema = input.Schema;
            Name = input.Name;
            Title = input.Title;
            ObjectType = input.ObjectType;
            Subtype = input.Subtype;
            Source = input.Source;
            Status = input.Status;
        }
    }
}
