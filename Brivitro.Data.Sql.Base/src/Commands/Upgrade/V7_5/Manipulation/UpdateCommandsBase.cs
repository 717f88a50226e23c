/*
 * Data steps for the 7.5 upgrade. Each of the three Insert methods fills one classificator table
 * with rows that carry explicit IDs. It turns IDENTITY_INSERT on, runs the commands keyed to the
 * method, adjusts the table's identity seed, and always turns IDENTITY_INSERT off again, all
 * inside RunTransactionally. The version-row methods pass the fixed numbers 7, 5 and 0 to the
 * checking helpers in CommonCommands.
 */
using System.Data.Common;
using System.Reflection;

using Brivitro.Data.Base.Interfaces.Upgrade.V7_5.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using DatabaseHelper = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.DatabaseDefinition;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_5.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands
        where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V7_5.Manipulation")
        {
        }

        public void InsertClassificatorsValues(DbTransaction transaction = null)
        {
            // The method is captured here, outside the lambda, so the one passed to GetCommands is
            // InsertClassificatorsValues and not the delegate body.
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                try
                {
                    // IDENTITY_INSERT must be on for the inserted rows to supply their own values
                    // for the identity column.
                    SetIdentityInsertOn(DatabaseHelper.Objects.Classificators.ObjectName, internalTransaction);
                    GetCommands(method, internalTransaction)
                        .ExecuteNonQueryManaged();
                    // The seed step runs after the inserts, so it works on a table that already
                    // holds the explicitly numbered rows.
                    AlterColumnIdentitySeed(DatabaseHelper.Objects.Classificators.ObjectName,
                        DatabaseHelper.Objects.Classificators.IdColumnName, internalTransaction);
                }
                finally
                {
                    // In SQL Server only one table per session can have IDENTITY_INSERT on.
                    // Switching it off in finally, even when an insert fails, keeps it from
                    // blocking the next Insert method.
                    SetIdentityInsertOff(DatabaseHelper.Objects.Classificators.ObjectName, internalTransaction);
                }
            }, transaction);
        }

        public void InsertClassificatorRulesValues(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                try
                {
                    SetIdentityInsertOn(DatabaseHelper.Objects.ClassificatorRules.ObjectName, internalTransaction);
                    GetCommands(method, internalTransaction)
                        .ExecuteNonQueryManaged();
                    AlterColumnIdentitySeed(DatabaseHelper.Objects.ClassificatorRules.ObjectName,
                        DatabaseHelper.Objects.ClassificatorRules.IdColumnName, internalTransaction);
                }
                finally
                {
                    // This has to be off before InsertClassificatorMasksValues turns it on for the
                    // next table.
                    SetIdentityInsertOff(DatabaseHelper.Objects.ClassificatorRules.ObjectName, internalTransaction);
                }
            }, transaction);
        }

        public void InsertClassificatorMasksValues(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                try
                {
                    SetIdentityInsertOn(DatabaseHelper.Objects.ClassificatorMasks.ObjectName, internalTransaction);
                    GetCommands(method, internalTransaction)
                        .ExecuteNonQueryManaged();
                    AlterColumnIdentitySeed(DatabaseHelper.Objects.ClassificatorMasks.ObjectName,
                        DatabaseHelper.Objects.ClassificatorMasks.IdColumnName, internalTransaction);
                }
                finally
                {
                    SetIdentityInsertOff(DatabaseHelper.Objects.ClassificatorMasks.ObjectName, internalTransaction);
                }
            }, transaction);
        }

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            // 7, 5 and 0 identify this release in the version table. SetVersionWithReleaseAsStable
            // below must use the same three numbers.
            base.AddVersionWithReleaseRowWithChecking(7, 5, 0, transaction);
        }

        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            base.SetVersionWithReleaseAsStableWithChecking(7, 5, 0, transaction);
        }
    }
}
