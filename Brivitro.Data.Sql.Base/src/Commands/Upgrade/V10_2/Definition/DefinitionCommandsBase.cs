/*
 * Applies the 10.2 schema changes: a changes-history table with its index, a configuration row for
 * saving history, and removal of a unique constraint on glossary_terms. Table and row creation run
 * inside RunTransactionally and pass the lambda's transaction to every check and command. Each
 * create or insert is therefore guarded by a check made in that same transaction.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V10_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_2.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : DbConnection, new()
    {
        #region Constructor

        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_2.Definition") { }

        #endregion

        #region Public method

        public void CreateChangesHistoryTable(DbTransaction transaction = null)
        {
            // Taken outside the lambda, since GetCurrentMethod inside it would name the lambda
            // rather than this method.
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(
                internalTransaction => {
                    var tableName = Objects.ChangesHistory.ObjectName;
                    if( !CheckIfTableExists(tableName, internalTransaction) )
                    {
                        GetCommand(method, internalTransaction).ExecuteNonQueryManaged();
                        // Sits inside the if, so the index is requested only when this call
                        // creates the table; a table that already exists is left as it is.
                        CreateNonclusteredIndexIfNotExists(
                            "IX_changes_history_changes_history_id",
                            tableName,
                            "changes_history_id asc",
                            internalTransaction
                        );
                    }
                },
                transaction
            );
        }

        public void InsertSaveHistoryOfChangesRow(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(
                internalTransaction => {
                    var tableName = Objects.Configuration.ObjectName;
                    // The count check runs inside the current transaction, so it also sees
                    // the rows that transaction has not committed yet.
                    if( CheckIfTableExists(tableName, internalTransaction) && !CheckIfSaveHistoryInConfigurationExists(internalTransaction) )
                    {
                        GetCommand(method, internalTransaction).ExecuteNonQueryManaged();
                    }
                },
                transaction
            );
        }

        public bool CheckIfSaveHistoryInConfigurationExists(DbTransaction transaction = null)
        {
            // A null scalar compares as false with > 0, so both no result and a count of zero mean
            // the row is absent.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteScalarManaged<int?>() > 0;
        }

        public void DropUKGlosaryTermsTitle(DbTransaction internalTransaction)
        {
            // Takes a required transaction, unlike the other methods here, and names the
            // constraint and table literally.
            DropConstraintIfExists("UK_glossary_terms_title", "glossary_terms", internalTransaction);
        }

        #endregion
    }
}
