/*
 * Runs the V7_5 upgrade step, built from the given commands under "Upgrade.V7_5", only when the
 * connection is SQL Server Compact. The provider check sits inside the RunTransactionally lambda.
 * On SQL Server or any other connection the wrapper still runs, but the body does nothing.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_5;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServerCe.Helpers;
using System.Data.Common;
using System.Data.SqlServerCe;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Upgrade.V7_5
{
    public class UpgradeCommandsBase<ConnectionType> : Base.Commands.Upgrade.V7_5.UpgradeCommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(Base.Commands.Upgrade.V7_5.Definition.DefinitionCommandsBase<ConnectionType> definitionCommands,
            Base.Commands.Upgrade.V7_5.Select.GetCommandsBase<ConnectionType> getCommands,
            Base.Commands.Upgrade.V7_5.Manipulation.UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString)
            : base(definitionCommands, getCommands,
                  updateCommands, configurationData, 
                  "Upgrade.V7_5")
        {
        }

        public override void Upgrade(DbTransaction transaction = null)
        {
            // The caller's transaction, possibly null, goes to RunTransactionally.
            base.RunTransactionally(
                (internalTransaction) =>
                {
                    // The base step receives the internalTransaction handed to the lambda, not the
                    // caller's argument.
                    if (Connection is SqlCeConnection)
                        base.Upgrade(internalTransaction);
                }, transaction);
        }
    }
}
