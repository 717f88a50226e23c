/*
 * Queries relations between tables. Each method gets its command from the inherited GetCommand,
 * keyed by the method now running and the optional transaction. It binds the table or module id
 * and any optional filters, and maps the result rows to a list of relation objects.
 * GetRelationKeyData also passes a caller-supplied table-id alias through AddCustomParameter. Some
 * queries set select fields with the "tr" string.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Select.Tables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Tables.Relations;

namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    /// <summary>
    /// Contain methods for querying Relations.
    /// </summary>
    /// <typeparam name="ConnectionType">Type of DbConnection.</typeparam>
    public class RelationsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IRelationsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Gives the base class the "Select.Tables.Relations" group name under which these commands
        /// are resolved.
        /// </summary>
        public RelationsCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(
            configurationData, "Select.Tables.Relations")
        {
        }

        public List<RelationWithColumnAndUniqueConstraint> GetRelationsWithColumnsAndUniqueConstraints(int tableId,
            string notWithStatus = null, bool? filterByPkTable = null, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            // filterByPkTable is bound as a string with three states: null stays null, true
            // becomes "1", and false becomes "0". Passing false binds "0", not a missing value.
            command
                .AddParameter("table_id", tableId)
                .AddParameter("not_status", notWithStatus)
                .AddParameter("filter_by_pk_table", filterByPkTable == null ? null : filterByPkTable.Value ? "1" : "0")
                .SetCustomFieldsForSelect("tr");
            return command.ExecuteForObjects<RelationWithColumnAndUniqueConstraint>();
        }

        public List<RelationWithUniqueConstraintsObject> GetRelationWithUniqueConstraintsByModule(int moduleId,
            DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("module_id", moduleId);
            return command.ExecuteForObjects<RelationWithUniqueConstraintsObject>();
        }

        public List<RelationKeyDataObject> GetRelationKeyData(int tableId, string tableIdAlias,
            string notWithStatus = null, DbTransaction transaction = null)
        {
            // Two forms of the table are bound. The numeric tableId goes in as the "table_id"
            // parameter, and tableIdAlias goes through AddCustomParameter under "TABLE_ID".
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("table_id", tableId)
                .AddParameter("not_status", notWithStatus)
                .AddCustomParameter("TABLE_ID", tableIdAlias)
                .SetCustomFieldsForSelect("tr");
            return command.ExecuteForObjects<RelationKeyDataObject>();
        }

        /// <summary>
        /// Takes only a table id and returns pairs of related table ids as RelationTablesIdPair
        /// objects.
        /// </summary>
        public List<RelationTablesIdPair> GetRelationTablesIDsByObject(int tableId, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("table_id", tableId);
            return command.ExecuteForObjects<RelationTablesIdPair>();
        }
    }
}
