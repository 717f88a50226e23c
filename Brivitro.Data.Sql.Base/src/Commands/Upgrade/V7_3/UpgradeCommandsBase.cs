/*
 * Runs the 7.3 schema upgrade in one transaction. It adds the version row, alters the password
 * column in the databases table, adds the SSL columns, and then marks the version stable. The
 * constructor points the helper command objects at this object's Connection, so each step uses the
 * transaction that Upgrade passes down.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_3;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_3.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_3.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_3.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_3.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_3.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_3.Select;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_3
{
    public class
        UpgradeCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands,
            GetCommandsBase<ConnectionType> getCommands,
            UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V7_3")
        {
            // All three helpers must share this connection, because the internal transaction
            // handed to them in Upgrade belongs to it.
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

                // The schema changes sit between adding the version row and marking it stable, so
                // the version is flagged stable only after both changes have returned.
                DefinitionCommands.AlterPasswordColumnInDatabasesTable(internalTransaction);
                DefinitionCommands.AddSslColumns(internalTransaction);

                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }
    }
}
