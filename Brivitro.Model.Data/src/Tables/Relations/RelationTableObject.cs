/*
 * Holds one side of a relation, its database and its table, read from a reader row whose column
 * names carry a side prefix. Callers pass "pk" or "fk" so that one row can fill both sides.
 */
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationTableObject
    {
        //Database table_relation
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseName { get; set; }
        public string DatabaseTitle { get; set; }
        /// <summary>
        /// Read as bool?, unlike DatabaseId and Id, which are plain ints.
        /// </summary>
        public bool? DatabaseMultipleSchemas { get; set; }
        public bool? DatabaseShowSchema { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }

        //Database table
        public int Id { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string ObjectType { get; set; }

        /// <summary>
        /// Each key is the prefix plus a fixed suffix: with "fk" it reads fk_table_database_id,
        /// fk_table_id, fk_table_name and so on. ObjectType is the exception and is read from
        /// fk_object_type, without the table part. The method is virtual so the extended record can
        /// read more prefixed columns and then call this one.
        /// </summary>
        public virtual void Initialize(string prefix, DbDataReader data)
        {
            //Database Table_relation
            DatabaseId = data.Field<int>($"{prefix}_table_database_id");
            DatabaseMultipleSchemas = data.Field<bool?>($"{prefix}_table_database_multiple_schemas");
            DatabaseName = data.Field<string>($"{prefix}_table_database_name");
            DatabaseTitle = data.Field<string>($"{prefix}_table_database_title");
            DatabaseType = data.Field<string>($"{prefix}_table_database_type");
            DatabaseShowSchema = data.Field<bool?>($"{prefix}_table_database_show_schema");
            DatabaseShowSchemaOverride = data.Field<bool?>($"{prefix}_table_database_show_schema_override");

            // Database table
            Id = data.Field<int>($"{prefix}_table_id");
            Schema = data.Field<string>($"{prefix}_table_schema");
            Name = data.Field<string>($"{prefix}_table_name");
            Title = data.Field<string>($"{prefix}_table_title");
            ObjectType = data.Field<string>($"{prefix}_object_type");
        }
    }
}
