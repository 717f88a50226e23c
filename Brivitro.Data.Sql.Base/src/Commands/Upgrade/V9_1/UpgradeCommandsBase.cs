/*
 * Runs the 9.1 upgrade in one transaction. It adds the version row, adds the connection_role
 * column, and rewrites every table and procedure description through UpgradeDescriptionFunction.
 * Each description is read with the select helper and written back as a plain description with the
 * update helper, and then the version is marked stable. UpgradeDescriptionFunction must be set
 * before Upgrade, UpgradeTables or UpgradeProcedures is called.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V9_1;
using Brivitro.Data.Base.Interfaces.Upgrade.V9_1.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V9_1.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V9_1.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V9_1.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V9_1.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V9_1.Select;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V9_1
{
    public class UpgradeCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands,
            GetCommandsBase<ConnectionType> getCommands,
            UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V9_1")
        {
            definitionCommands.SetConnection(Connection);
            getCommands.SetConnection(Connection);
            updateCommands.SetConnection(Connection);

            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }

        /// <summary>
        /// Turns a stored description into its plain form. It is set from outside, and until it is
        /// set, every upgrade method that rewrites descriptions throws.
        /// </summary>
        public Func<string, string> UpgradeDescriptionFunction { get; set; }

        protected IDefinitionCommands DefinitionCommands { get; set; }
        protected IGetCommands GetCommands { get; set; }
        protected IUpdateCommands UpdateCommands { get; set; }

        public virtual void Upgrade(DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);
                // The column is added before the descriptions are rewritten, and all of it runs
                // under the same internal transaction.
                DefinitionCommands.AddConnectionRoleInDatabasesTable(internalTransaction);

                UpgradeTables(internalTransaction);
                UpgradeProcedures(internalTransaction);

                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }

        public void UpgradeTables(DbTransaction transaction = null)
        {
            UpgradeElements("table_id", GetCommands.GetTablesDescriptions, UpdateCommands.UpdateTableDescriptionPlain, transaction);
        }

        public void UpgradeProcedures(DbTransaction transaction = null)
        {
            UpgradeElements("procedure_id", GetCommands.GetProceduresDescriptions, UpdateCommands.UpdateProcedureDescriptionPlain, transaction);
        }

        private void UpgradeElements(string idColumnName, Func<DbTransaction, DataTable> getFunction, Action<int, string, DbTransaction> updateAction, DbTransaction transaction)
        {
            // The check runs before the transaction is opened, so a missing function fails without
            // running any database command.
            if (UpgradeDescriptionFunction == null)
            {
                throw new InvalidOperationException("The upgrade description function is not set. The upgrade description function must be set before calling upgrade methods.");
            }

            RunTransactionally((internalTransaction) =>
            {
                var elements = getFunction(internalTransaction);
                foreach (DataRow element in elements.Rows)
                {
                    // The ID column name differs for tables and procedures, but both result sets
                    // use "description" for the text.
                    var id = element[idColumnName].Cast<int>();
                    var description = element["description"].Cast<string>();

                    // Each row gets its own update, so N rows lead to N update commands. A throw
                    // from the function or from an update stops the loop partway through.
                    updateAction(id, UpgradeDescriptionFunction(description), internalTransaction);
                }
            }, transaction);
        }
    }
}
