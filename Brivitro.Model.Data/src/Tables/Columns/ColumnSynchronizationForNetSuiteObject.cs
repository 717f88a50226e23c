/*
 * Reads a NetSuite column's table, name, type, description, nullability and length from a reader
 * row into a column synchronization record. The database name comes from the caller, and the
 * schema is always blank.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnSynchronizationForNetSuiteObject : ColumnSynchronizationObject
    {
        public ColumnSynchronizationForNetSuiteObject(DbDataReader column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = databaseName;
            Initialize(column);
        }

        /// <summary>
        /// The override ends with the parameterless base Initialize, not base.Initialize(data), so
        /// the base class's reader mapping is not run.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            TableSchema = string.Empty;
            TableName = data.Field<string>("table_name");
            Name = data.Field<string>("name");
            Datatype = data.Field<string>("data_type");
            Description = data.Field<string>("description");
            // Nullability arrives as an integer, and only 1 means nullable.
            Nullable = data.Field<int>("nullable") == 1;
            DataLength = data.Field<string>("data_length");

            base.Initialize();
        }
    }
}
