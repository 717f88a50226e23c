/*
 * Writes the 6.0.3 version row and marks it stable, passing 6, 0, 3 to the checked helpers
 * inherited from CommonCommands. Both take the caller's transaction, so they commit or roll back
 * together with whatever else runs in it.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_3.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_3.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V6_0_3.Manipulation")
        {
        }

        /// <summary>
        /// Unlike the definition methods, the transaction argument here is required.
        /// </summary>
        public void AddVersionWithReleaseRow(System.Data.Common.DbTransaction transaction)
        {
            AddVersionWithReleaseRowWithChecking(6, 0, 3, transaction);
        }

        public void SetVersionWithReleaseAsStable(System.Data.Common.DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(6, 0, 3, transaction);
        }
    }
}
