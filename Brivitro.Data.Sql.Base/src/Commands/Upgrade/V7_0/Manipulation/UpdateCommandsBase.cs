/*
 * Records the 7.0 release in the version data. One method adds the 7.0 version row and the other
 * marks it stable, and both pass 7, 0, 0 and the caller's transaction to the inherited checking
 * helpers.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_0.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_0.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V7_0.Manipulation")
        {
        }

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            AddVersionWithReleaseRowWithChecking(7, 0, 0, transaction);
        }
        /// <summary>
        /// The 7.0 orchestrator calls this as its last step, so it is reached only when every
        /// schema step has returned.
        /// </summary>
        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(7, 0, 0, transaction);
        }
    }
}
