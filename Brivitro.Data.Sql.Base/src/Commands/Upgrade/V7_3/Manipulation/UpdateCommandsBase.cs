/*
 * Adds the 7.3.0 version row and later marks it stable. Both calls go to the checking helpers
 * inherited from CommonCommands with the fixed numbers 7, 3 and 0.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_3.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_3.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands
        where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V7_3.Manipulation")
        {
        }

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            base.AddVersionWithReleaseRowWithChecking(7, 3, 0, transaction);
        }

        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            base.SetVersionWithReleaseAsStableWithChecking(7, 3, 0, transaction);
        }
    }
}
