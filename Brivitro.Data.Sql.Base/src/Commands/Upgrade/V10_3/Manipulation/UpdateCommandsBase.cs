/*
 * Records the 10.3.0 version row and marks it stable by passing 10, 3 and 0 to the CommonCommands
 * helpers. It also runs caller-supplied SQL text and executes the command bound to
 * DeleteIncorrectErdNodesColumns inside RunTransactionally.
 */
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_3.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_3.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>,
        IUpdateCommands
        where ConnectionType : DbConnection, new()
    {
        #region Constructor

        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_3.Manipulation") { }

        #endregion

        #region Public methods

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            AddVersionWithReleaseRowWithChecking(10, 3, 0, transaction);
        }

        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(10, 3, 0, transaction);
        }

        public void AlterTablesIdentity(string command, DbTransaction transaction)
        {
            CreateCommand(command, transaction).ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Runs its command inside RunTransactionally with no check first, so what gets deleted
        /// depends only on the command's own text.
        /// </summary>
        public void DeleteIncorrectErdNodesColumns(DbTransaction transaction)
        {
            // Captured before the lambda so that GetCommand receives this method rather than the
            // lambda.
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(
                internalTransaction => {
                    GetCommand(method, internalTransaction).ExecuteNonQueryManaged();
                },
                transaction
            );
        }
        #endregion
    }
}
