/*
 * Records the 6.1 release in the version data. One method adds the 6.1 version row and the other
 * marks it stable, and both pass version numbers 6, 1, 0 and the caller's transaction to the
 * inherited checking helpers.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_1.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_1.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V6_1.Manipulation")
        {
        }

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            AddVersionWithReleaseRowWithChecking(6, 1, 0, transaction);
        }
        /// <summary>
        /// The upgrade orchestrators shown call this after the version row has been added and after
        /// every schema step has returned.
        /// </summary>
        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(6, 1, 0, transaction);
        }
    }
}
