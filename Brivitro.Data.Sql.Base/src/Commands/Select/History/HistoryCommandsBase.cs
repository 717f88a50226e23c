/*
 * Reads change history, the current title and description of tables and columns, and the
 * configuration switch state. Every method hands its own MethodInfo and optional transaction to
 * GetCommand, binds named parameters, and maps the result to a list of objects, a single object or
 * a scalar. The four history selectors bind the same row_id, table and column parameters and
 * differ only in which method's command is fetched. CheckIsConfigurationTableExist checks the
 * base's Connection before it queries.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Data.Base.Interfaces.Select.History;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Data.History;

namespace Brivitro.Data.Sql.Base.Commands.Select.History
{
    public class HistoryCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IHistoryCommands where ConnectionType : DbConnection, new()
    {
        public HistoryCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData,
            "Select.History")

        {
        }

        public List<HistoryModel> SelectHistoryValues(int objectId, string column, string table,
            DbTransaction transaction = null) =>
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("row_id", objectId)
                .AddParameter("table", table)
                .AddParameter("column", column)
                .ExecuteForObjects<HistoryModel>();
        /// <summary>
        /// Has the same bindings as SelectHistoryValues, but the command comes from this method's
        /// MethodInfo, so its SQL can differ.
        /// </summary>
        public List<HistoryModel> SelectHistoryValuesForServerRepo(
            int objectId,
            string columnName,
            string tableName,
            DbTransaction transaction = null) =>
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("row_id", objectId)
                .AddParameter("table", tableName)
                .AddParameter("column", columnName)
                .ExecuteForObjects<HistoryModel>();
        public List<HistoryModel> SelectHistoryValuesPlain(int objectId, string columnName, string table,
                    DbTransaction transaction = null) =>
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("row_id", objectId)
                .AddParameter("table", table)
                .AddParameter("column", columnName)
                .ExecuteForObjects<HistoryModel>();
                
        /// <summary>
        /// Relates to SelectHistoryValuesPlain in the same way as the ServerRepo variant above
        /// relates to SelectHistoryValues.
        /// </summary>
        public List<HistoryModel> SelectHistoryValuesPlainForServerRepo(
            int objectId, 
            string columnName, 
            string tableName, 
            DbTransaction transaction = null) =>
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("row_id", objectId)
                .AddParameter("table", tableName)
                .AddParameter("column", columnName)
                .ExecuteForObjects<HistoryModel>();        

        /// <summary>
        /// Maps the row for columnId into ObjectWithTitleAndDescription. The table variant below
        /// maps into a history type with an HTML description instead.
        /// </summary>
        public ObjectWithTitleAndDescription SelectColumnTitleAndDescription(int columnId, DbTransaction transaction = null)
           => GetCommand(MethodInfo.GetCurrentMethod(), transaction)
           .AddParameter("column_id", columnId)
           .ExecuteForObject<ObjectWithTitleAndDescription>();

        public string SelectHtmlTextForHistoryRichEditControlByChangesHistoryId(
            int? changesHistoryId,
            DbTransaction transaction = null) =>
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("changes_history_id", changesHistoryId)
                .ExecuteScalarManaged<string>();

        public ObjectWithTitleAndHTMLDescriptionHistory SelectTableTitleAndDescription(int tableId, DbTransaction transaction = null)
           => GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("table_id", tableId)
            .ExecuteForObject<ObjectWithTitleAndHTMLDescriptionHistory>();

        /// <summary>
        /// Takes no parameters and maps the result to one ConfigurationKillerSwitchModel.
        /// </summary>
        public ConfigurationKillerSwitchModel GetConfigurationKillerSwitchModeHistory(DbTransaction transaction = null)
            => GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .ExecuteForObject<ConfigurationKillerSwitchModel>();
        public bool CheckIsConfigurationTableExist(DbTransaction transaction = null)
        {
            // When there is no Connection or its connection string is empty, the method answers
            // false without building or running any command.
            if (string.IsNullOrEmpty(Connection?.ConnectionString))
            {
                return false;
            }

            // Any count above zero means true; zero or less gives false.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction).ExecuteScalarManaged<int>() > 0;
        }
    }
}
