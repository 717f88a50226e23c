/*
 * Holds a record of an object removed from its database. Initialize reads three nullable schema
 * display flags, the source and the subtype from the reader row. It then passes the reader to the
 * base Initialize for the common object fields.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// Contains relevant metadata about object that were deleted from the database. Data comes from database table object_deleted_from_database.
    /// Additional property Subtype.
    /// </summary>
    public class ObjectDeletedFromDatabaseObject: BaseDataObject, IBaseDataObject
    {
        public bool? DatabaseMultipleSchemas { get; set;}
        public bool? DatabaseShowSchema { get; set;}
        public bool? DatabaseShowSchemaOverride { get; set;}
        public string Source { get; set;}
        public string Subtype { get; set;}

        public ObjectDeletedFromDatabaseObject() { }
        public ObjectDeletedFromDatabaseObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Fills this class's properties before calling base.Initialize, so the row must supply
        /// these five columns as well as those the base reads.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            DatabaseMultipleSchemas = data.Field<bool?>("database_multiple_schemas");
            DatabaseShowSchema = data.Field<bool?>("database_show_schema");
            DatabaseShowSchemaOverride = data.Field<bool?>("database_show_schema_override");
            Source = data.Field<string>("source");
            Subtype = data.Field<string>("subtype");
            base.Initialize(data);
        }
    }
}
