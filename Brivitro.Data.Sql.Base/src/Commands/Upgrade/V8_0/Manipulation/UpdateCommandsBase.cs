/*
 * Records the version for the 8.0 upgrade. Both methods forward the triple 8, 0, 0 to inherited
 * checking helpers: one adds the versions row and the other marks it stable.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V8_0.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_0.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands
        where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V8_0.Manipulation")
        {
        }

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            // 8, 0, 0 mirrors V8_0. Keep this triple identical to the one in
            // SetVersionWithReleaseAsStable.
            AddVersionWithReleaseRowWithChecking(8, 0, 0, transaction);
        }

        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(8, 0, 0, transaction);
        }
    }
}
