using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Select.Erd;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Erd;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select.Erd
{
    /// <summary>
    /// Provides methods for selecting ERD data from database.
    /// </summary>
    /// <typeparam name="ConnectionType">Type of connection to underlying database.</typeparam>
    public class ErdCommandsBase<ConnectionType> : Common.CommandsBase<ConnectionType>, IErdCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// Creates instance of this class.
        /// </summary>
        /// <param name="configurationData">Configuration.</param>
        /// <param name="connectionString">Connection string.</param>
        public ErdCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Select.Erd")
        {
        }

        /// <summary>
        /// Returns ERD nodes for the module; the nullable ID is bound as "module_id" as given, so
        /// null is passed through to the command unchanged.
        /// </summary>
        public List<ErdNodeObject> GetDataByModuleId(int? moduleId, DbTransaction transaction = null)
        {
            // The command is looked up by the current method, so renaming this method breaks the
            // lookup of its SQL text.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction).ExecuteForObjects<ErdNodeObject, int?>("module_id", moduleId);
        }

        /// <summary>
        /// Returns items in ERD
        /// </summary>
        /// <param name="moduleId">ID of module.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of items.</returns>
        public List<ErdNode> GetExistingErdNodesByModuleId(int moduleId, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction).ExecuteForObjects<ErdNode, int>("module_id", moduleId);
        }

        /// <summary>
        /// Returns columns in ERD
        /// </summary>
        /// <param name="moduleId">ID of module.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of columns.</returns>
        public List<ErdNodeColumn> GetExistingErdColumnsByModuleId(int moduleId, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction).ExecuteForObjects<ErdNodeColumn, int>("module_id", moduleId);
        }

        /// <summary>
        /// Returns relation links for the module; like the other selects here, the command text is
        /// found by this method's name.
        /// </summary>
        public List<RelationLinkObject> GetDataByModule(int? moduleId, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction).ExecuteForObjects<RelationLinkObject, int?>("module_id", moduleId);
        }

        /// <summary>
        /// Tables and views in the documentation that sit outside the module but appear on its
        /// diagram; the IDs go in as a text list, not a typed parameter.
        /// </summary>
        public List<ErdTableObject> GetAllDocsTablesAndViewsOutsideModuleOnErd(List<int> tableIds, DbTransaction transaction = null)
        {
            // "IDS" is a custom parameter spliced in as text, so the list must hold only integers,
            // which the List<int> type already ensures.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddCustomParameter("IDS", GetTableIdsAsParameter(tableIds))
                .ExecuteForObjects<ErdTableObject>();
        }

        /// <summary>
        /// Like the method above, but limited to one database and optionally one table; a null
        /// tableId is passed through as is.
        /// </summary>
        public List<ErdTableObject> GetTablesAndViewsOutsideModuleOnErd(int databaseId, int? tableId, List<int> tableIds, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("table_id", tableId)
                .AddCustomParameter("IDS", GetTableIdsAsParameter(tableIds))
                .ExecuteForObjects<ErdTableObject>();
        }

        /// <summary>
        /// Runs inside RunTransactionally so the query shares the caller's transaction when one is
        /// given.
        /// </summary>
        public List<ErdTableWithModuleObject> GetTablesAndViewsIgroredOnErd(int moduleId, List<int> tableIds, DbTransaction transaction = null )
        {
            // The method is captured outside the lambda because GetCurrentMethod inside it would
            // return the lambda, not this method, and the command lookup would fail.
            MethodBase method = MethodInfo.GetCurrentMethod();
            List<ErdTableWithModuleObject> result = null;
            RunTransactionally(internalTransaction =>
            {
                result = GetCommand(method, internalTransaction)
                .AddCustomParameter("IDS", GetTableIdsAsParameter(tableIds))
                .ExecuteForObjects<ErdTableWithModuleObject, int?>("module_id", moduleId);
            }, transaction);

            // Null or empty results are returned as they are, so callers must handle both.
            if (result == null || result.Count == 0)
            {
                return result;
            }

            // grouping to have only one module name for given table when it converted from naughty objects
            // ofter it is needed to have whole module path (like "Managed schemas|SchemaName")
            return result.AsEnumerable()
                    .GroupBy(x => x.TableId)
                    .Select(x => x.First())
                    .ToList();
        }

        /// <summary>
        /// Returns list of tables in different module which have relation with given module
        /// </summary>
        /// <param name="moduleId">Module ID</param>
        /// <param name="tableIds">Table IDs</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of tables</returns>
        public List<ErdTableObject> GetTablesWithIntermoduleRelation(int moduleId, List<int> tableIds, DbTransaction transaction = null)
        {
            // Captured before the lambda for the same reason as in GetTablesAndViewsIgroredOnErd:
            // the command is found by this method's identity.
            MethodBase method = MethodInfo.GetCurrentMethod();
            List<ErdTableObject> result = null;
            RunTransactionally(internalTransaction =>
            {
                result = GetCommand(method, internalTransaction)
                .AddCustomParameter("IDS", GetTableIdsAsParameter(tableIds))
                .ExecuteForObjects<ErdTableObject, int?>("module_id", moduleId);
            }, transaction);

            // Null and empty results skip the grouping and go back unchanged.
            if (result == null || result.Count == 0)
            {
                return result;
            }

            // grouping to have only one module name for given table when it converted from naughty objects
            // ofter it is needed to have whole module path (like "Managed schemas|SchemaName")
            return result.AsEnumerable()
                    .GroupBy(x => x.TableId)
                    .Select(x => x.First())
                    .ToList();
        }

        /// <summary>
        /// Returns data with module IDs defined so it is posilbe to create ERD with modules.
        /// </summary>
        /// <param name="moduleId">Module ID.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of relation links.</returns>
        public List<RelationLinkObject> GetDataByRelationsWithOtherModule(int moduleId, DbTransaction transaction = null)
        {
            // Relation links carrying module IDs for relations that reach into other modules.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction).ExecuteForObjects<RelationLinkObject, int?>("module_id", moduleId);
        }

        /// <summary>
        /// Returns data for relation with both nodes inside given module.
        /// </summary>
        /// <param name="moduleId">Module ID.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of relation links.</returns>
        public List<RelationLinkObject> GetDataBySavedNodesInModule(int moduleId, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction).ExecuteForObjects<RelationLinkObject, int?>("module_id", moduleId);
        }

        /// <summary>
        /// Returns columns that are displayed on ERD for given table on given model.
        /// </summary>
        /// <param name="moduleId">Module ID.</param>
        /// <param name="tableId">Table or view ID.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of columns.</returns>
        public List<ErdNodeColumnObject> GetErdNodeColumns(int moduleId, int tableId, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("module_id", moduleId)
                .AddParameter("table_id", tableId)
                .ExecuteForObjects<ErdNodeColumnObject>();
        }

        /// <summary>
        /// Converts table ids passed as parameter into text format.
        /// </summary>
        /// <param name="tableIds">List of ids.</param>
        /// <returns>
        /// String with table IDs splitted with coma sign.
        /// If list is empty then '-1' string is returned;
        /// </returns>
        private string GetTableIdsAsParameter(List<int> tableIds)
        {
            // An empty or null list becomes "-1" so the IN list in the SQL is never empty; this
            // assumes -1 is never a real table ID.
            if (tableIds == null || tableIds.Count == 0)
                return "-1";

            // For example, [3, 7, 12] becomes "3, 7, 12".
            return string.Join(", ", tableIds);
        }

        /// <summary>
        /// Returns items in ERD
        /// </summary>
        /// <param name="moduleId">ID of module.</param>
        /// <param name="transaction">Transaction to run command on.</param>
        /// <returns>List of items.</returns>
        public List<ErdPostIt> GetPostItsByModuleId(int moduleId, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction).ExecuteForObjects<ErdPostIt, int>("module_id", moduleId);
        }
    }
}
