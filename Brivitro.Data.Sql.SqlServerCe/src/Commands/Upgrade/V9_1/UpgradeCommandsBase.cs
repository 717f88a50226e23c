/*
 * Runs the V9_1 upgrade step, built from the given commands under "Upgrade.V9_1", inside
 * RunTransactionally, with a different path per provider. SQL Server gets only the table and
 * procedure parts, while SQL Server Compact gets the full base Upgrade. Any other connection runs
 * nothing, although the transactional wrapper is still entered.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V9_1;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServerCe.Helpers;
using Microsoft.Data.SqlClient;
using System.Data.Common;
using System.Data.SqlServerCe;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Upgrade.V9_1
{
    public class UpgradeCommandsBase<ConnectionType> : Base.Commands.Upgrade.V9_1.UpgradeCommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(Base.Commands.Upgrade.V9_1.Definition.DefinitionCommandsBase<ConnectionType> definitionCommands,
            Base.Commands.Upgrade.V9_1.Select.GetCommandsBase<ConnectionType> getCommands,
            Base.Commands.Upgrade.V9_1.Manipulation.UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString)
            : base(definitionCommands, getCommands,
                  updateCommands, configurationData, "Upgrade.V9_1")
        {
        }

        public override void Upgrade(DbTransaction transaction = null)
        {
            // The caller's transaction, possibly null, goes to RunTransactionally, and every
            // branch below uses the internalTransaction handed to the lambda.
            base.RunTransactionally(
                (internalTransaction) =>
                {
                    // On SQL Server, tables are upgraded before procedures, and both parts share
                    // one transaction. If a later part fails, the earlier one ran in that same
                    // transaction.
                    if (Connection is SqlConnection connection)
                    {
                        UpgradeTables(internalTransaction);
                        UpgradeProcedures(internalTransaction);
                    }
                    else if (Connection is SqlCeConnection)
                        base.Upgrade(internalTransaction);
                }, transaction);
        }
    }
}
