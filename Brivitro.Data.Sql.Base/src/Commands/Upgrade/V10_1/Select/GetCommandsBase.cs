/*
 * Reads data for the 10.1 upgrade: GetAlterIdentityCommand hands its own MethodBase to GetCommand
 * and returns the result of Execute as a DataTable, passing on the caller's transaction.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V10_1.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using System.Data;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_1.Select
{
    /// <summary>
    /// Unlike the definition and update classes of this upgrade, this one derives from CommandsBase
    /// rather than CommonCommands.
    /// </summary>
    public class GetCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IGetCommands
        where ConnectionType : DbConnection, new()
    {
        #region Constructor

        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_1.Select") { }

        #endregion

        #region Public methods

        public DataTable GetAlterIdentityCommand(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).Execute();
        }

        #endregion
    }
}
