/*
 * Runs the 10.1 schema upgrade as one sequence of steps under one transaction. It adds the version
 * row, creates the data-process and data-flow tables, extends the databases table, and adds
 * missing constraints and indices. It then replays identity-alteration commands read from the
 * database and finally marks the version stable. The constructor hands this object's Connection to
 * the three helper command objects, so every step runs on one connection with the transaction
 * passed down from Upgrade.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V10_1;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_1.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_1.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_1.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_1.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_1.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_1.Select;
using Brivitro.Data.Sql.Base.Configuration;
using System;
using System.Data;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_1
{
    public class UpgradeCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands,
            GetCommandsBase<ConnectionType> getCommands,
            UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V10_1")
        {
            // The helpers get this instance's connection before they are stored, because an
            // ADO.NET transaction is bound to one connection and the internal transaction passed
            // to them later comes from this one.
            definitionCommands.SetConnection(Connection);
            getCommands.SetConnection(Connection);
            updateCommands.SetConnection(Connection);

            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }

        protected IDefinitionCommands DefinitionCommands { get; set; }
        protected IGetCommands GetCommands { get; set; }
        protected IUpdateCommands UpdateCommands { get; set; }

        public virtual void Upgrade(DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);

                DefinitionCommands.CreateTableDataProcesses(internalTransaction);
                DefinitionCommands.CreateTableDataFlows(internalTransaction);

                DefinitionCommands.AddParamsInDatabasesTable(internalTransaction);
                DefinitionCommands.AddMissingConstraintsAndIndices(internalTransaction);

                // Each row returned by GetAlterIdentityCommand holds one command text in
                // "Column1", and AlterTablesIdentity runs that text.
                UpgradeTablesIdentity("Column1", GetCommands.GetAlterIdentityCommand, UpdateCommands.AlterTablesIdentity, internalTransaction);

                // Marking the version stable comes last, so it is reached only if every earlier
                // step returned without throwing.
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Takes a table of command texts, one per row in columnName, and runs each through
        /// updateAction in order. An empty table runs nothing.
        /// </summary>
        public void UpgradeTablesIdentity(string columnName, Func<DbTransaction, DataTable> getFunction, Action<string, DbTransaction> updateAction, DbTransaction transaction)
        {
            RunTransactionally((internalTransaction) =>
            {
                var commands = getFunction(internalTransaction);
                foreach (DataRow row in commands.Rows)
                {
                    var command = row[columnName].ToString();

                    // "GO" is a batch separator for script tools, not a SQL statement, so those
                    // rows are skipped. The test is exact and case-sensitive, so "go" or " GO"
                    // would still be passed on, and a DBNull cell becomes "" through ToString.
                    if (!command.Equals("GO"))
                    {
                        updateAction(command, internalTransaction);
                    }
                }
            }, transaction);
        }
    }
}
