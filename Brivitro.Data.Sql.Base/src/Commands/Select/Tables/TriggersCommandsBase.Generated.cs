/*
 * Queries triggers. Both methods get their command from the inherited GetCommand, keyed by the
 * method now running and the optional transaction, and then bind ids. GetTriggers reads a table's
 * triggers as a list, filtered by an optional status. GetTriggerFeedbackWidgetData reads one
 * feedback-widget data object for a single trigger id.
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
using Brivitro.Model.Data.Tables.Triggers;

namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    /// <summary>
    /// Contain methods for querying Triggers.
    /// </summary>
    /// <typeparam name="ConnectionType">Type of DbConnection.</typeparam>
    public class TriggersCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ITriggersCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Gives the base class the "Select.Tables.Triggers" group name used to find each method's
        /// command.
        /// </summary>
        public TriggersCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(
            configurationData, "Select.Tables.Triggers")
        {
        }

        public List<TriggerObject> GetTriggers(int tableId, string notWithStatus = null,
            DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("table_id", tableId)
                .AddParameter("not_status", notWithStatus)
                .SetCustomFieldsForSelect("");
            return command.ExecuteForObjects<TriggerObject>();
        }

        /// <summary>
        /// Reads a single object rather than a list, keyed only by "trigger_id". This mirrors
        /// GetColumnFeedbackWidgetData.
        /// </summary>
        public FeedbackWidgetDataObject GetTriggerFeedbackWidgetData(int triggerId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("trigger_id", triggerId);
            return command.ExecuteForObject<FeedbackWidgetDataObject>();
        }
    }
}
