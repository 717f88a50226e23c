/*
 * Runs the 6.0.1 database upgrade by combining the definition, select and update command objects
 * passed to its constructor, all switched onto this object's connection. Upgrade does nothing
 * unless UpgradeDescriptionFunction is set. When it is set, Upgrade adds the release column and
 * version row and then the plain-description columns. It then rewrites descriptions for
 * documentations, modules, tables and procedures, adds custom-field constraints and finally marks
 * the version stable, all in one RunTransactionally call. Each per-element step reads a table of
 * rows, converts each row's description with UpgradeDescriptionFunction and writes the result back
 * by id.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_1.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_1.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_1.Select;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_1.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_1;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_1.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_1.Select;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_1
{
    public class UpgradeCommandsBase<ConnectionType> : Commands.Common.CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands, GetCommandsBase<ConnectionType> getCommands, UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString) : base(configurationData, $"Upgrade.V6_0_1")
        {
            // Pointing the three helpers at this object's Connection lets their commands share the
            // connection and transaction opened here.
            definitionCommands.SetConnection(Connection);
            getCommands.SetConnection(Connection);
            updateCommands.SetConnection(Connection);
            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }
        
        /// <summary>
        /// Converts a stored description into the value written to the plain-description column.
        /// While it is null, Upgrade silently skips every step, but the per-element methods throw.
        /// </summary>
        public System.Func<string, string> UpgradeDescriptionFunction { get; set; }
        
        protected IDefinitionCommands DefinitionCommands { get; set; }
        protected IGetCommands GetCommands { get; set; }
        protected IUpdateCommands UpdateCommands { get; set; }
        
        public virtual void Upgrade(System.Data.Common.DbTransaction transaction = null)
        {
            if (UpgradeDescriptionFunction != null)
            {
                // The order matters: the release column comes before the version row, the
                // plain-description columns come before the rows that fill them, and the version
                // is marked stable only after every other step has returned.
                RunTransactionally(internalTransaction =>
                {
                    DefinitionCommands.AddReleaseColumnForVersionTable(internalTransaction);
                    UpdateCommands.AddVersionWithReleaseRow(internalTransaction);
                    
                    DefinitionCommands.AddDescriptionPlainColumns(internalTransaction);
                    UpgradeDocumentations(internalTransaction);
                    UpgradeModules(internalTransaction);
                    UpgradeTables(internalTransaction);
                    UpgradeProcedures(internalTransaction);

                    DefinitionCommands.AddCustomFieldsTableConstraints(internalTransaction);

                    UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
                }, transaction);
            }
        }
        
        public void UpgradeDocumentations(System.Data.Common.DbTransaction transaction = null)
        {
            UpgradeElements("database_id", GetCommands.GetDocumentationsDescriptions, UpdateCommands.UpdateDocumentationDescriptionPlain, transaction);
        }
        
        public void UpgradeModules(System.Data.Common.DbTransaction transaction = null)
        {
            UpgradeElements("module_id", GetCommands.GetModulesDescriptions, UpdateCommands.UpdateModuleDescriptionPlain, transaction);
        }
        
        public void UpgradeTables(System.Data.Common.DbTransaction transaction = null)
        {
            UpgradeElements("table_id", GetCommands.GetTablesDescriptions, UpdateCommands.UpdateTableDescriptionPlain, transaction);
        }
        
        public void UpgradeProcedures(System.Data.Common.DbTransaction transaction = null)
        {
            UpgradeElements("procedure_id", GetCommands.GetProceduresDescriptions, UpdateCommands.UpdateProcedureDescriptionPlain, transaction);
        }

        /// <summary>
        /// A call to the public per-element methods from outside needs the description function set
        /// first, which this method checks up front. For example, a row with module_id 12 and
        /// description "text" becomes UpdateModuleDescriptionPlain(12,
        /// UpgradeDescriptionFunction("text"), transaction).
        /// </summary>
        private void UpgradeElements(string idColumnName, System.Func<System.Data.Common.DbTransaction, System.Data.DataTable> getFunction, System.Action<int, string, System.Data.Common.DbTransaction> updateAction, 
            System.Data.Common.DbTransaction transaction)
        {
            if (UpgradeDescriptionFunction == null)
            {
                throw new System.InvalidOperationException("The upgrade description function is not set. The upgrade description function must be set before calling upgrade methods.");
            }
            
            // The caller's transaction is handed on, so when this is called from Upgrade the reads
            // and updates run inside the same transaction as the schema steps.
            RunTransactionally(internalTransaction =>
            {
                foreach (System.Data.DataRow row in getFunction(internalTransaction).Rows)
                {
                    int documentationId = row[idColumnName].Cast<int>();
                    string descriptionMD = row["description"].Cast<string>();

                    updateAction(documentationId, UpgradeDescriptionFunction(descriptionMD), internalTransaction);
                }
            }, transaction);
        }
    }
}
