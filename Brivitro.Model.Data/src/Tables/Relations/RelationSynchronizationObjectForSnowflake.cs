/*
 * Reads a Snowflake foreign key row, which uses lower-case column names that differ from the
 * common upper-case set.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObjectForSnowflake : RelationSynchronizationObject
    {
        public RelationSynchronizationObjectForSnowflake(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        /// <summary>
        /// Declared without override, so it hides the inherited reader Initialize, and the
        /// constructor's call binds here. It maps every field itself, takes key_sequence as the
        /// ordinal and comment as the description. It makes no base call, so neither the
        /// empty-schema step nor the base reader step runs for these objects.
        /// </summary>
        public void Initialize(DbDataReader data)
        {
            Name = data.Field<string>("fk_name");
            FkTableDatabaseName = data.Field<string>("fk_database_name");
            FkTableName = data.Field<string>("fk_table_name");
            FkTableSchema = data.Field<string>("fk_schema_name");
            FkColumn = data.Field<string>("fk_column_name");
            RefTableDatabaseName = data.Field<string>("pk_database_name");
            RefTableName = data.Field<string>("pk_table_name");
            RefTableSchema = data.Field<string>("pk_schema_name");
            RefColumn = data.Field<string>("pk_column_name");
            OrdinalPosition = data.Field<int?>("key_sequence");
            Description = data.Field<string>("comment");
            UpdateRule = data.Field<string>("update_rule");
            DeleteRule = data.Field<string>("delete_rule");
        }
    }
}
