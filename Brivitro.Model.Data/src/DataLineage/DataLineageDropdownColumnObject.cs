/*
 * Carries one column entry for the lineage column dropdown, together with the name, schema, type
 * and subtype of the object that owns it. Every property has a private setter, so values come only
 * from Initialize, either through the reader constructor or a direct call on a default-constructed
 * instance. Until then such an instance keeps ColumnId 0 and null in every other property.
 */
using Brivitro.Helpers.Extensions;
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataLineage
{
    ///<summary>
    /// Data model for [dbo].[data_lineage_columns_dropdown]
    /// </summary>
    public class DataLineageDropdownColumnObject : IInitializable
    {
        /// <summary>
        /// There is no separate parent object id; the parent is described only by its name, schema,
        /// type and subtype.
        /// </summary>
        public int ColumnId { get; private set; }
        public string ParentObjectName { get; private set; }
        public string ParentObjectSchema { get; private set; }
        public string ParentObjectType { get; private set; }
        public string ParentObjectSubtype { get; private set; }
        public string Name { get; private set; }
        public string Title { get; private set; }
        public string ObjectType { get; private set; }
        public string ObjectSubtype { get; private set; }
        public string Source { get; private set; }
        public string Path { get; private set; }
        public int? OrdinalPosition { get; private set; }

        public DataLineageDropdownColumnObject()
        {
        }

        /// <summary>
        /// Initialize reads from the reader at once, so the reader must already be on a row.
        /// </summary>
        public DataLineageDropdownColumnObject(DbDataReader data)
        {
            this.Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            this.ParentObjectName = data.Field<string>("parent_object_name");
            this.ParentObjectSchema = data.Field<string>("parent_object_schema");
            this.ParentObjectType = data.Field<string>("parent_object_type");
            this.ParentObjectSubtype = data.Field<string>("parent_object_subtype");
            // ColumnId comes from the object_id column of the dropdown view.
            this.ColumnId = data.Field<int>("object_id");
            this.Name = data.Field<string>("name");
            this.Title = data.Field<string>("title");
            // ObjectType and ObjectSubtype describe the column entry itself and come from
            // different columns than the parent_ values above.
            this.ObjectType = data.Field<string>("object_type");
            this.ObjectSubtype = data.Field<string>("object_subtype");
            this.Source = data.Field<string>("source");
            this.Path = data.Field<string>("path");
            // OrdinalPosition is nullable, so a row may have no position. Sorting on it has to
            // deal with the null.
            this.OrdinalPosition = data.Field<int?>("ordinal_position");
        }
    }
}
