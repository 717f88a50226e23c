/*
 * Runs the V10_2 upgrade step, built from the given definition, get and update commands under
 * "Upgrade.V10_2", for every connection type. The whole step executes inside RunTransactionally.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V10_2;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServerCe.Helpers;
using System.Data.Common;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Upgrade.V10_2
{
    public class UpgradeCommandsBase<ConnectionType> : Base.Commands.Upgrade.V10_2.UpgradeCommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(Base.Commands.Upgrade.V10_2.Definition.DefinitionCommandsBase<ConnectionType> definitionCommands,
            Base.Commands.Upgrade.V10_2.Select.GetCommandsBase<ConnectionType> getCommands,
            Base.Commands.Upgrade.V10_2.Manipulation.UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString)
            : base(definitionCommands, getCommands,
                  updateCommands, configurationData, "Upgrade.V10_2")
        {
        }

        /// <summary>
        /// The caller's transaction, possibly null, goes to RunTransactionally. The base Upgrade
        /// instead receives the internalTransaction handed to the lambda, so every statement of the
        /// step shares that one transaction.
        /// </summary>
        public override void Upgrade(DbTransaction transaction = null)
        {
            base.RunTransactionally(
                (internalTransaction) =>
                {
                    base.Upgrade(internalTransaction);
                }, transaction);
        }
    }
}
