/*
 * Defines the 10.3 schema steps: it creates two tables, each with its indexes, and adds one column
 * to each of two existing tables. The table steps run inside RunTransactionally, which gets the
 * caller's transaction when one is passed. Each table step checks whether its table exists and
 * acts only when the table is missing: it runs the creation command found for that method, then
 * adds the indexes. The column steps pass the caller's transaction straight to
 * AddColumnIfNotExists. Objects that already exist are left unchanged, so running a step again
 * does no harm.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V10_3.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_3.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : DbConnection, new()
    {
        #region Constructor

        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_3.Definition") { }

        #endregion

        #region Public method

        /// <summary>
        /// The module_id index is created only when the table is new.
        /// </summary>
        public void CreateErdPostItsTable(DbTransaction transaction = null)
        {
            // This is read before the lambda because inside it GetCurrentMethod would return the
            // generated method for the lambda, and GetCommand needs this method to find the
            // creation command.
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(
                internalTransaction => {
                    var tableName = Objects.ErdPostIts.ObjectName;
                    // The check uses internalTransaction, so it sees a table that was created
                    // earlier in the same transaction and has not been committed yet.
                    if( !CheckIfTableExists(tableName, internalTransaction) )
                    {
                        // The table is created before the index call, because the index can only
                        // be built on a table that already exists.
                        GetCommand(method, internalTransaction).ExecuteNonQueryManaged();
                        CreateNonclusteredIndexIfNotExists(
                            "IX_erd_post_its_module_id",
                            tableName,
                            "module_id",
                            internalTransaction
                        );
                    }
                },
                transaction
            );
        }

        /// <summary>
        /// The four descending indexes are created only along with a new table; an existing table
        /// keeps whatever indexes it already has.
        /// </summary>
        public void CreateDataColumnsFlowsTable(DbTransaction transaction = null)
        {
            // This is read outside the lambda for the same reason as in CreateErdPostItsTable.
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(
                internalTransaction => {
                    var tableName = Objects.DataColumnsFlows.ObjectName;
                    if( !CheckIfTableExists(tableName, internalTransaction) )
                    {
                        GetCommand(method, internalTransaction).ExecuteNonQueryManaged();
                        // Each of the four indexes covers one flow key column in descending order.
                        // All of them use the transaction that created the table.
                        CreateNonclusteredIndexIfNotExists(
                            "IX_data_columns_flows_inflow_id",
                            tableName,
                            "inflow_id desc",
                            internalTransaction
                        );
                        CreateNonclusteredIndexIfNotExists(
                            "IX_data_columns_flows_inflow_column_id",
                            tableName,
                            "inflow_column_id desc",
                            internalTransaction
                        );
                        CreateNonclusteredIndexIfNotExists(
                            "IX_data_columns_flows_outflow_id",
                            tableName,
                            "outflow_id desc",
                            internalTransaction
                        );
                        CreateNonclusteredIndexIfNotExists(
                            "IX_data_columns_flows_outflow_column_id",
                            tableName,
                            "outflow_column_id desc",
                            internalTransaction
                        );
                    }
                },
                transaction
            );
        }

        /// <summary>
        /// NOT NULL needs the DEFAULT (0) so that existing module rows get a value when the column
        /// is added.
        /// </summary>
        public void AddErdShowNullableInModulesTable(DbTransaction transaction = null)
        {
            // This step does not call RunTransactionally itself, so it runs in whatever
            // transaction the caller passes.
            AddColumnIfNotExists(
                Objects.Modules.ObjectName,
                "erd_show_nullable",
                "bit",
                "DEFAULT (0) NOT NULL",
                transaction
            );
        }

        /// <summary>
        /// ntext is used for the script column; it is nullable, so existing process rows are left
        /// empty.
        /// </summary>
        public void AddScriptColumnInDataProcesses(DbTransaction transaction = null)
        {
            // Like the step above, this one uses the transaction passed in and opens none of its
            // own.
            AddColumnIfNotExists(
                Objects.DataProcesses.ObjectName,
                "script",
                "ntext",
                "NULL",
                transaction
            );
        }
        #endregion
    }
}
