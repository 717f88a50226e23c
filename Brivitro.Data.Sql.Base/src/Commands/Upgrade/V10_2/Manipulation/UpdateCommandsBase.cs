/*
 * Records the 10.2.0 version row and later marks it stable by passing 10, 2 and 0 to the
 * CommonCommands helpers, and it runs SQL text supplied by the caller.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_2.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>,
        IUpdateCommands
        where ConnectionType : DbConnection, new()
    {
        #region Constructor

        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_2.Manipulation") { }

        #endregion

        #region Public methods

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            AddVersionWithReleaseRowWithChecking(10, 2, 0, transaction);
        }

        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(10, 2, 0, transaction);
        }

        /// <summary>
        /// Executes the given text unchanged in the caller's transaction; nothing here checks what
        /// the text contains.
        /// </summary>
        public void AlterTablesIdentity(string command, DbTransaction transaction)
        {
            CreateCommand(command, transaction).ExecuteNonQueryManaged();
        }

        #endregion
    }
}
