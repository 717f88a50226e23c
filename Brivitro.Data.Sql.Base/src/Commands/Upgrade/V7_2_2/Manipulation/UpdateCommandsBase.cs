/*
 * Records the version for the 7.2.2 upgrade. Both methods forward the triple 7, 2, 2 to inherited
 * checking helpers: one adds the versions row and the other marks it stable.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_2_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2_2.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands
        where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V7_2_2.Manipulation")
        {
        }

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            // 7, 2, 2 mirrors the V7_2_2 namespace. Keep this triple identical to the one in
            // SetVersionWithReleaseAsStable.
            AddVersionWithReleaseRowWithChecking(7, 2, 2, transaction);
        }

        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(7, 2, 2, transaction);
        }
    }
}
