/*
 * Drives the version-5.1 upgrade: it records the version, alters the schema, recomputes a search
 * text for each row returned by the four description queries, drops the description columns and
 * marks the version stable. The definition, read and update command objects are all switched onto
 * this object's connection so that their steps can share one transaction. The text conversion
 * comes from UpgradeDescriptionFunction, which the caller must set beforehand.
 */
using System;
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V5_1;
using Brivitro.Data.Base.Interfaces.Upgrade.V5_1.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V5_1.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V5_1.Select;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V5_1.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V5_1.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V5_1.Select;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V5_1
{
    public class UpgradeCommandsBase<ConnectionType> : Commands.Common.CommandsBase<ConnectionType>, IUpgradeCommands 
        where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands, GetCommandsBase<ConnectionType> getCommands,
            UpdateCommandsBase<ConnectionType> updateCommands, ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V5_1")
        {
            // The connection is shared before the objects are stored, so every later command from
            // them runs on this.Connection, and the transaction handed to them must belong to that
            // connection.
            definitionCommands.SetConnection(this.Connection);
            getCommands.SetConnection(this.Connection);
            updateCommands.SetConnection(this.Connection);
            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }

        public Func<string, string> UpgradeDescriptionFunction { get; set; }
        protected IDefinitionCommands DefinitionCommands { get; set; }
        protected IGetCommands GetCommands { get; set; }
        protected IUpdateCommands UpdateCommands { get; set; }
        /// <summary>
        /// Returns without doing anything when UpgradeDescriptionFunction is null, whereas the
        /// individual Upgrade methods throw in that case.
        /// </summary>
        public virtual void Upgrade(DbTransaction transaction = null)
        {
            if (this.UpgradeDescriptionFunction != null)
            {
                this.RunTransactionally(internalTransaction =>
                {
                    // Order matters: the search columns must exist before the four fill steps
                    // write them, and the description columns can only be dropped after those
                    // steps have read them. The stable mark comes last, so it is set only after
                    // every earlier step has run without throwing.
                    UpdateCommands.AddVersionRow(internalTransaction);
                    DefinitionCommands.AddDescriptionSearchColumns(internalTransaction);
                    DefinitionCommands.AddColumnsForModulesTable(internalTransaction);
                    DefinitionCommands.AddColumnsForErdLinksTable(internalTransaction);
                    DefinitionCommands.CreateErdNodesColumnsTable(internalTransaction);
                    UpgradeDocumentations(internalTransaction);
                    UpgradeModules(internalTransaction);
                    UpgradeTables(internalTransaction);
                    UpgradeProcedures(internalTransaction);
                    DefinitionCommands.DropDescriptionColumns(internalTransaction);
                    DefinitionCommands.RenameConstraints(internalTransaction);
                    UpdateCommands.SetVersionAsStable(internalTransaction);
                }, transaction, null);
            }
        }

        public void UpgradeDocumentations(DbTransaction transaction = null)
        {
            // The third delegate argument is passed on, so each update receives the running
            // transaction.
            this.UpgradeElements("database_id", GetCommands.GetDocumentationsDescriptions,
                (x, y, z) => UpdateCommands.UpdateDocumentationDescriptionSearch(x, y, z, true), transaction);
        }

        public void UpgradeModules(DbTransaction transaction = null)
        {
            // Each module's search text is written back through the module update, by module id.
            this.UpgradeElements("module_id", GetCommands.GetModulesDescriptions,
                (x, y, z) => UpdateCommands.UpdateModuleDescriptionSearch(x, y, z, true), transaction);
        }

        public void UpgradeTables(DbTransaction transaction = null)
        {
            this.UpgradeElements("table_id", GetCommands.GetTablesDescriptions,
                (x, y, z) => UpdateCommands.UpdateTableDescriptionSearch(x, y, z, true), transaction);
        }

        public void UpgradeProcedures(DbTransaction transaction = null)
        {
            this.UpgradeElements("procedure_id", GetCommands.GetProceduresDescriptions,
                (x, y, z) => UpdateCommands.UpdateProcedureDescriptionSearch(x, y, z, true), transaction);
        }

        /// <summary>
        /// Shared loop for the four Upgrade methods: it reads the rows through getFunction, takes
        /// the id from idColumnName and the text from the description column, and writes back the
        /// converted text. For example, a row with table_id 7 and description "Orders" leads to
        /// UpdateTableDescriptionSearch(7, UpgradeDescriptionFunction("Orders"), transaction,
        /// true).
        /// </summary>
        private void UpgradeElements(string idColumnName, Func<DbTransaction, System.Data.DataTable> getFunction,
            Action<int, string, DbTransaction> updateAction, DbTransaction transaction)
        {
            // Checked before any query runs, so a missing function fails with no reads or writes.
            if (this.UpgradeDescriptionFunction == null)
            {
                throw new InvalidOperationException("The upgrade description function is not set. The upgrade description function must be set before calling upgrade methods.");
            }

            this.RunTransactionally(internalTransaction =>
            {
                var actionToTable = getFunction.Invoke(internalTransaction);
                foreach (System.Data.DataRow row in actionToTable.Rows)
                {
                    int id = row[idColumnName].Cast<int>();
                    string description = row["description"].Cast<string>();
                    // Every row is written, even when the converted text equals the old
                    // description, and an empty table performs no updates.
                    updateAction.Invoke(id, this.UpgradeDescriptionFunction.Invoke(description), internalTransaction);
                }

            }, transaction, null);
        }
    }
}
