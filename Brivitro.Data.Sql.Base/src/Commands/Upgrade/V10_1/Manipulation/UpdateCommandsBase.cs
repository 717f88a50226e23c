/*
 * Records the 10.1.0 version row and marks it stable by passing 10, 1 and 0 to helpers inherited
 * from CommonCommands, and it executes SQL text supplied by the caller.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_1.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_1.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>,
        IUpdateCommands
        where ConnectionType : DbConnection, new()
    {
        #region Constructor

        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_1.Manipulation") { }

        #endregion

        #region Public methods

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            AddVersionWithReleaseRowWithChecking(10, 1, 0, transaction);
        }

        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(10, 1, 0, transaction);
        }

        /// <summary>
        /// The command text comes from the caller and is run as given in the caller's transaction,
        /// with no existence check first.
        /// </summary>
        public void AlterTablesIdentity(string command, DbTransaction transaction)
        {
            CreateCommand(command, transaction).ExecuteNonQueryManaged();
        }

        #endregion
    }
}
