/*
 * Queries table columns. Nearly every method gets its command from the inherited GetCommand, keyed
 * by the method now running and the optional transaction. It binds lookup parameters such as
 * table, column, database and status filters, and reads either one mapped object, a list of
 * objects, a column of values, or a boolean column. The shorter GetColumns overload instead hands
 * off to the full one with no column id. GetColumnsWithTableAndDatabase is the only method that
 * adds a field-based condition, through the instance helper SetCustomFieldsCondition, before the
 * command runs.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Select.Tables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.FeedbackWidgetData;
using Brivitro.Model.Data.Tables.Columns;

namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    /// <summary>
    /// Contain methods for querying Columns.
    /// </summary>
    /// <typeparam name="ConnectionType">Type of DbConnection.</typeparam>
    public class ColumnsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IColumnsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Gives the base class the "Select.Tables.Columns" group name used to find each method's
        /// command.
        /// </summary>
        public ColumnsCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(
            configurationData, "Select.Tables.Columns")
        {
        }

        /// <summary>
        /// Finds a column by database, schema, table name, object type and column name. It reads
        /// the match as a nullable int scalar.
        /// </summary>
        public int? GetObjectIdByName(int databaseId, string schema, string tableName, string objectType, string columnName,
            DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("database_id", databaseId)
                .AddParameter("schema", schema)
                .AddParameter("name", tableName)
                .AddParameter("object_type", objectType)
                .AddParameter("column_name", columnName);
            return command.ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Both columnId and notWithStatus may be null. The overload below relies on this by
        /// passing null for columnId.
        /// </summary>
        public List<ColumnObject> GetColumns(int tableId, int? columnId, string notWithStatus = null,
            DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("table_id", tableId)
                .AddParameter("column_id", columnId)
                .AddParameter("not_status", notWithStatus)
                .SetCustomFieldsForSelect("");
            return command.ExecuteForObjects<ColumnObject>();
        }

        public IEnumerable<ColumnWithTableAndDatabaseObject> GetColumnsWithTableAndDatabase(IEnumerable<string> fields,
            DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .SetCustomFieldsForSelect("c");
            // Here the condition gets the bracketed alias "[c]", while the select-fields call
            // above uses plain "c". The two must name the same alias. This method binds no
            // ordinary parameters, only these two settings.
            SetCustomFieldsCondition(command, fields, "[c]");
            return command.ExecuteForObjects<ColumnWithTableAndDatabaseObject>();
        }

        public List<ColumnObject> GetColumns(int tableId, string notWithStatus = null,
            DbTransaction transaction = null)
        {
            // Arguments are passed by position, so the null lands in columnId. The GetCommand
            // lookup therefore happens inside the full GetColumns and not under this overload.
            return GetColumns(tableId, null, notWithStatus, transaction);
        }

        /// <summary>
        /// Same lookup keys as GetObjectIdByName, plus "column_path". It reads one ColumnViewObject
        /// instead of an id.
        /// </summary>
        public ColumnViewObject GetObjectByName(int databaseId, string schema, string tableName, string objectType,
            string columnName, string path, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("database_id", databaseId)
                .AddParameter("schema", schema)
                .AddParameter("name", tableName)
                .AddParameter("object_type", objectType)
                .AddParameter("column_name", columnName)
                .AddParameter("column_path", path)
                .SetCustomFieldsForSelect("c");
            return command.ExecuteForObject<ColumnViewObject>();
        }

        public IEnumerable<int> GetChildColumns(int columnId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("column_id", columnId);
            // The input id is bound as "column_id". Results are read from a result column of the
            // same name as plain ints.
            return command.ExecuteForValues<int>("column_id");
        }

        public IEnumerable<ColumnViewObject> GetColumnsByColumnName(string name, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("name", name)
                .SetCustomFieldsForSelect("c");
            // Searches by column name alone, with no database or table scope bound.
            return command.ExecuteForObjects<ColumnViewObject>();
        }

        /// <summary>
        /// notWithStatus is bound as "not_status". This is the same status filter used by
        /// GetColumns.
        /// </summary>
        public List<ColumnWithReferenceObject> GetColumnsWithReferences(int tableId, string notWithStatus = null, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("table_id", tableId)
                .AddParameter("not_status", notWithStatus)
                .SetCustomFieldsForSelect("cols");

            return command.ExecuteForObjects<ColumnWithReferenceObject>();
        }

        public List<ColumnDocObject> GetColumnsDoc(int tableId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("table_id", tableId)
                .SetCustomFieldsForSelect("cols");
            return command.ExecuteForObjects<ColumnDocObject>();
        }

        public FeedbackWidgetDataObject GetColumnFeedbackWidgetData(int columnId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("column_id", columnId);
            return command.ExecuteForObject<FeedbackWidgetDataObject>();
        }

        public bool CheckIfColumnWithIdExists(int columnId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("column_id", columnId);
            // The answer comes from the boolean "column_exists" column of the result, not from a
            // row count or scalar.
            return command.ExecuteForBoolean("column_exists");
        }
    }
}
