/*
 * Writes audit history rows through SQL commands. InsertHistoryRows drops null or empty input and
 * otherwise hands the array, InsertHistoryRow and the caller's transaction to RunTransactionally.
 * InsertHistoryRow binds each model field plus the current login name and executes the command.
 * InsertCustomFieldsToHistory instead runs a SqlCommand built by the caller on a new SqlConnection
 * made from ConnectionString, which the constructor sets.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.History;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.History;
using Microsoft.Data.SqlClient;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.History
{
    public class HistoryCommandsBase<ConnectionType>
        : CommandsBase<ConnectionType>, IHistoryCommands
        where ConnectionType : DbConnection, new()
    {
        public HistoryCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.History")
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public void InsertCustomFieldsToHistory(SqlCommand cmd, DbTransaction transaction = null)
        {
            // The SqlConnection exists only for this call and is disposed when the using block
            // ends, so cmd should not be reused with it afterwards.
            using (var connection = new SqlConnection(ConnectionString))
            {
                cmd.Connection = connection;
                cmd.ExecuteNonQueryManaged();
            }
        }

        public void InsertHistoryRows(HistoryModel[] items, DbTransaction transaction = null)
        {
            // The early return means an empty or null array never reaches RunTransactionally, so
            // no command runs at all.
            if (items == null || !items.Any())
            {
                return;
            }

            RunTransactionally<HistoryModel>(InsertHistoryRow, items, transaction);
        }

        public void InsertHistoryRow(HistoryModel historyModel, DbTransaction transaction = null)
        {
            // created_by is not taken from the model: it is read from LoginStrategy at call time,
            // so each row records whoever is logged in when it is written.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", historyModel.DatabaseId)
                .AddParameter("table", historyModel.Table)
                .AddParameter("column", historyModel.Column)
                .AddParameter("row_id", historyModel.RowId)
                .AddParameter("value", historyModel.Value)
                .AddParameter("value_plain", historyModel.ValuePlain)
                .AddParameter("user_id", historyModel.UserId)
                .AddParameter("product", historyModel.Product)
                .AddParameter("client_version", historyModel.ClientVersion)
                .AddParameter("created_by", Data.Base.Tools.LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
    }
}
