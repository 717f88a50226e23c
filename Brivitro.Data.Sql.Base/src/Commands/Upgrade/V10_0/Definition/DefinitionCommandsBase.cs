/*
 * Builds the schema changes of the version 10.0 upgrade. It creates the column values, tables
 * stats, configuration and sessions tables with their indexes, adds profiling and statistics
 * columns to the columns, tables and databases tables, and adds a shared set of count and rating
 * columns to eight object tables. A table is created by running the command GetCommand returns for
 * the calling method, inside RunTransactionally, and only when CheckIfTableExists reports it
 * absent. Columns are added through AddColumnIfNotExists. Each public method takes an optional
 * transaction and passes it on, so the caller can run every step as one unit.
 */
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_0.Definition;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_0.Definition
{
    public class DefinitionCommandsBase<ConnectionType>: CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_0.Definition")
        {
        }

        /// <summary>
        /// Creates the column values table with two indexes: column_id ascending and row_count
        /// descending. The indexes are attempted only in the branch that has just created the
        /// table, so a table that already existed gets no index calls.
        /// </summary>
        public void CreateColumnValuesTable(DbTransaction transaction = null)
        {
            // This is read before the lambda because MethodBase.GetCurrentMethod inside the lambda
            // would return the lambda's own method rather than CreateColumnValuesTable, and
            // GetCommand is given this value.
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                string tableName = Objects.ColumnValues.ObjectName;
                if (!CheckIfTableExists(tableName, internalTransaction))
                {
                    GetCommand(method, internalTransaction, useSuffix:false).ExecuteNonQueryManaged();
                    CreateNonclusteredIndexIfNotExists("IX_column_values_column_id", tableName, "column_id asc", internalTransaction);
                    CreateNonclusteredIndexIfNotExists("IX_column_values_row_count_desc", tableName, "row_count desc", internalTransaction);
                }
            }, transaction);
        }

        public void CreateTablesStatsTable(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            string tableName = Objects.TablesStats.ObjectName;

            RunTransactionally(internalTransaction =>
            {
                if (!CheckIfTableExists(tableName, internalTransaction))
                {
                    GetCommand(method, internalTransaction, useSuffix:false).ExecuteNonQuery();
                }
                // This call sits outside the existence check, so it runs on every call, including
                // against a tables stats table that existed before.
                CreateNonclusteredIndexIfNotExists("IX_tables_stats_table_id", tableName, "table_id", internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Creates the configuration table with no index. Upgrade calls this before
        /// InsertConfigurationValues, so the table is in place when configuration values are
        /// written.
        /// </summary>
        public void CreateConfigurationTable(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                string tableName = Objects.Configuration.ObjectName;
                if (!CheckIfTableExists(tableName, internalTransaction))
                {
                    GetCommand(method, internalTransaction, useSuffix: false).ExecuteNonQuery();
                }
            }, transaction);
        }
        /// <summary>
        /// Each Add…InColumnsTable method is one AddColumnIfNotExists call with table name, column
        /// name, SQL type and the clause written after the type; most of these columns are nullable
        /// with no default.
        /// </summary>
        public void AddProfilingDataTypeInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "profiling_data_type", "nvarchar(20)", "NULL", transaction);
        }
        public void AddProfilingDateInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "profiling_date", "datetime", "NULL", transaction);
        }
        public void AddRefreshAtImportInColumnsTable(DbTransaction transaction = null)
        {
            // The column is NOT NULL, so a default is needed to fill rows that already exist; here
            // they get 0.
            AddColumnIfNotExists(Objects.Columns.ObjectName, "refresh_at_import", "bit", "DEFAULT (0) NOT NULL",
                transaction);
        }

        public void AddRowCountInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "row_count", "bigint", "NULL", transaction);
        }

        public void AddStringLenghtVarInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "string_length_var", "float", "NULL", transaction);
        }
        public void AddStringLenghtAvgInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "string_length_avg", "float", "NULL", transaction);
        }
        public void AddStringLengthMaxInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "string_length_max", "bigint", "NULL", transaction);
        }

        public void AddStringLengthMinInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "string_length_min", "bigint", "NULL", transaction);
        }
        public void AddStringLengthStddevInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "string_length_stddev", "float", "NULL", transaction);
        }
        public void AddValueAvgInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "value_avg", "float", "NULL", transaction);
        }
        public void AddValueMaxInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "value_max", "float", "NULL", transaction);
        }
        public void AddValueMinInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "value_min", "float", "NULL", transaction);
        }
        public void AddValueMaxDateInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "value_max_date", "datetime", "NULL", transaction);
        }
        public void AddValueMinDateInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "value_min_date", "datetime", "NULL", transaction);
        }
        public void AddValueMaxStringInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "value_max_string", "nvarchar(250)", "NULL", transaction);
        }
        public void AddValueMinStringInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "value_min_string", "nvarchar(250)", "NULL", transaction);
        }
        public void AddValuesDefaultRowCountInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "values_default_row_count", "bigint", "NULL", transaction);
        }
        public void AddValuesDistinctRowCountInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "values_distinct_row_count", "bigint", "NULL", transaction);
        }
        public void AddValuesEmptyRowCountInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "values_empty_row_count", "bigint", "NULL", transaction);
        }
        public void AddValuesListModeInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "values_list_mode", "nchar", "NULL", transaction);
        }
        public void AddValuesListRowsCountInColumnsTable(DbTransaction transaction = null)
        {
            // The column stays nullable; DEFAULT (10) supplies 10 for new rows that omit it.
            AddColumnIfNotExists(Objects.Columns.ObjectName, "values_list_rows_count", "bigint", "DEFAULT (10) NULL", transaction);
        }
        public void AddValuesNondistinctRowCountInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "values_nondistinct_row_count", "bigint", "NULL", transaction);
        }
        public void AddValuesNullRowCountInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "values_null_row_count", "bigint", "NULL", transaction);
        }
        public void AddValueStddevInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "value_stddev", "float", "NULL", transaction);
        }
        public void AddValuesUniqueValuesRowCountInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "values_unique_values", "bigint", "NULL", transaction);
        }
        public void AddValueVarInColumnsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Columns.ObjectName, "value_var", "float", "NULL", transaction);
        }
        public void AddStatsDatetimeInTablesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Tables.ObjectName, "stats_datetime", "datetime", "NULL", transaction);
        }
        public void AddStatsRowCountInTablesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Tables.ObjectName, "stats_row_count", "bigint", "NULL", transaction);
        }
        public void AddStatsSourceInTablesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Tables.ObjectName, "stats_source", "nvarchar(10)", "NULL", transaction);
        }
        public void AddPerspectiveNameInDatabases(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Databases.ObjectName, "perspective_name", "nvarchar(250)", "NULL", transaction);
        }
        /// <summary>
        /// Creates the sessions table and indexes it on login and user_id, both ascending, only
        /// when it was just created.
        /// </summary>
        public void CreateSessionsTable(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            string tableName = Objects.Sessions.ObjectName;

            RunTransactionally(internalTransaction =>
            {
                if (!CheckIfTableExists(tableName, internalTransaction))
                {
                    GetCommand(method, internalTransaction, useSuffix:false).ExecuteNonQuery();
                    CreateNonclusteredIndexIfNotExists("IX_sessions_login", tableName, "login asc", internalTransaction);
                    CreateNonclusteredIndexIfNotExists("IX_sessions_user_id", tableName, "user_id asc", internalTransaction);
                }
            }, transaction);
        }
        /// <summary>
        /// Adds seven count and rating columns to each of eight object tables, giving 8 × 7 = 56
        /// AddColumnIfNotExists calls. The transaction is passed straight through here rather than
        /// through RunTransactionally.
        /// </summary>
        public void AddMissingColumnsInTables(DbTransaction transaction = null)
        {
            string[] tables =
            {
                    Objects.Columns.ObjectName,
                    Objects.Databases.ObjectName,
                    Objects.GlossaryTerms.ObjectName,
                    Objects.Modules.ObjectName,
                    Objects.Parameters.ObjectName,
                    Objects.Procedures.ObjectName,
                    Objects.Tables.ObjectName,
                    Objects.Triggers.ObjectName,
            };

            // Each row is column name, SQL type and trailing clause, read by position in the inner
            // loop. For example, the first row adds comments_count as int DEFAULT (0) NOT NULL.
            // rating is numeric(3, 2), so it holds values from -9.99 to 9.99. Every row has a
            // default because each column is NOT NULL.
            string[][] columns = new string[][]
            {
                new string[]{ "comments_count","int","DEFAULT (0) NOT NULL"},
                new string[]{ "open_todos_count","int","DEFAULT (0) NOT NULL"},
                new string[]{ "open_warnings_count","int","DEFAULT (0) NOT NULL"},
                new string[]{ "rating","numeric(3, 2)","DEFAULT (0) NOT NULL"},
                new string[]{ "rating_count","int","DEFAULT (0) NOT NULL"},
                new string[]{ "todos_count","int","DEFAULT (0) NOT NULL"},
                new string[]{ "warnings_count","int","DEFAULT (0) NOT NULL"},
            };

            // The outer loop goes by table and the inner loop by column, so every column is
            // attempted on Columns before Databases is touched.
            foreach (var table in tables)
            {
                foreach (var column in columns)
                {
                    string columnName = column[0];
                    string columnDataType = column[1];
                    string columnCondition = column[2];
                    AddColumnIfNotExists(table, columnName, columnDataType, columnCondition, transaction);
                }
            }
        }
    }
}
