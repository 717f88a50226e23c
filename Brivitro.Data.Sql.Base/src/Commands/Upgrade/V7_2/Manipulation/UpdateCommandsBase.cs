/*
 * Applies the 7.2 data changes: it fills procedure and table subtypes that are null, and it adds
 * the 7.2 version row and marks it stable. SetSubtypesWhereNull runs the two private fill steps,
 * procedures first, inside one RunTransactionally scope. Each fill step runs SQL that GetCommand
 * builds from the calling method, so no SQL text appears in this class.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;


namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V7_2.Manipulation")
        {
        }

        public void SetSubtypesWhereNull(DbTransaction transaction)
        {
            // Both fills share one transaction, either the caller's or one that RunTransactionally
            // provides, so they belong to the same unit of work.
            RunTransactionally(internalTransaction =>
            {
                SetProceduresSubtypesWhereNull(internalTransaction);
                SetTablesSubtypesWhereNull(internalTransaction);
            }, transaction);
        }

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
                // Passes 7, 2, 0 and the caller's transaction to the inherited helper.
                AddVersionWithReleaseRowWithChecking(7, 2, 0, transaction);
        }
        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
                SetVersionWithReleaseAsStableWithChecking(7, 2, 0, transaction);
        }

        private void SetProceduresSubtypesWhereNull(DbTransaction transaction = null)
        {
            // GetCommand receives this method's MethodBase and the transaction, and the resulting
            // command runs as a non-query. SetTablesSubtypesWhereNull follows the same pattern.
            GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteNonQueryManaged();
        }

        private void SetTablesSubtypesWhereNull(DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteNonQueryManaged();
        }
    }
}
