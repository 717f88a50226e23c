/*
 * A column record for views that adds the owning object's type, schema and database context. The
 * reader initializer reads these fields and then hands the same row to ColumnWithDataLinksObject
 * to fill the rest.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Reports;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnViewObject : ColumnWithDataLinksObject
    {
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string ParentObjectName { get; set; }
        public string Schema { get; set; }
        public int DatabaseId { get; set; }
        public string ParentObjectTitle { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public bool? DatabaseShowSchema { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }

        public ColumnViewObject()
        {
        }

        public ColumnViewObject(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Initialize(DbDataReader data)
        {
            ObjectType = data.Field<string>("object_type");
            Subtype = data.Field<string>("subtype");
            // The owner's name is read from the table_name field.
            ParentObjectName = data.Field<string>("table_name");
            Schema = data.Field<string>("schema");
            // database_id is read as a non-nullable int.
            DatabaseId = data.Field<int>("database_id");
            ParentObjectTitle = data.Field<string>("parent_title");
            DatabaseTitle = data.Field<string>("database_title");
            DatabaseType = data.Field<string>("database_type");
            // Both show-schema flags stay nullable, so an unset value remains distinct from false
            // when display decisions are made later.
            DatabaseShowSchema = data.Field<bool?>("database_show_schema");
            DatabaseShowSchemaOverride = data.Field<bool?>("database_show_schema_override");
            base.Initialize(data);
        }
    }
}
