/*
 * Supplies the building blocks for schema upgrades: constraints, indexes, columns, identity seeds
 * and rows of the version table. Each low-level method gets a command from the base class by
 * passing the fixed section "Upgrade.Common" and its own reflected method. It fills in named
 * values, then runs the command for a scalar or for no result. The IfNotExists, IfExists and
 * WithChecking methods wrap an existence query and the matching low-level call in one
 * RunTransactionally call. They hand the same inner transaction to both, so the check and the
 * change share it, and any transaction the caller supplies is passed on to RunTransactionally.
 */
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Linq;
using Objects = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.Common
{
    /// <summary>
    /// Generic over the ADO.NET connection type, which must derive from DbConnection and have a
    /// parameterless constructor. Every member takes a DbTransaction, optional except on the public
    /// version methods, and passes it to GetCommand or RunTransactionally.
    /// </summary>
    public class CommonCommands<ConnectionType> : Commands.Common.CommandsBase<ConnectionType> where ConnectionType: DbConnection, new()
    {
        /// <summary>
        /// Protected so derived upgrade steps can pass it as the additional argument of the foreign
        /// key methods; it sets both delete and update actions to NO ACTION.
        /// </summary>
        protected const string DefaultForeignKeyAdditional = "ON DELETE NO ACTION ON UPDATE NO ACTION";

        /// <summary>
        /// Adds no state of its own; the configuration and the commands prefix go straight to the
        /// base class.
        /// </summary>
        public CommonCommands(ConfigurationDataBase configurationData, 
            string commandsPrefix) : base(configurationData, commandsPrefix)
        {
        }

        #region Constraints

        /// <summary>
        /// Looks the constraint up by name only, not by table, so a constraint with this name on
        /// any table counts as present and nothing is added.
        /// </summary>
        protected void AddPrimaryKeyConstraintIfNotExists(string tableName, string constraintName, string columnName, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (!CheckIfConstraintExists(constraintName, internalTransaction))
                {
                    AddPrimaryKeyConstraint(tableName, constraintName, columnName, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// Single-column form of the unique check-then-add; the string[] overload below takes over
        /// when several columns form the key.
        /// </summary>
        protected void AddUniqueConstraintIfNotExists(string tableName, string constraintName, string columnName, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (!CheckIfConstraintExists(constraintName, internalTransaction))
                {
                    AddUniqueConstraint(tableName, constraintName, columnName, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// Same existence test as the single-column overload, but the column array goes to
        /// AddUniqueMulticolumnConstraint, which brackets and joins the names.
        /// </summary>
        protected void AddUniqueConstraintIfNotExists(string tableName, string constraintName, string[] columnNames, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (!CheckIfConstraintExists(constraintName, internalTransaction))
                {
                    AddUniqueMulticolumnConstraint(tableName, constraintName, columnNames, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// The additional text is handed through unchanged to AddForeignKeyConstraint;
        /// DefaultForeignKeyAdditional is one value a caller can give it.
        /// </summary>
        protected void AddForeignKeyConstraintIfNotExists(string tableName, string constraintName, string columnName, 
            string referenceTableName, string referenceColumnName, string additional, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (!CheckIfConstraintExists(constraintName, internalTransaction))
                {
                    AddForeignKeyConstraint(tableName, constraintName, columnName, 
                        referenceTableName, referenceColumnName, additional, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// Drops the old name if present, then adds the new one if absent, all inside one
        /// transaction. If oldConstraintName equals constraintName, the existing constraint is
        /// dropped and then re-created, because the existence check runs after the drop. If the old
        /// one is missing, this is a plain add.
        /// </summary>
        protected void RenameOrAddPrimaryKeyConstraint(string oldConstraintName, string tableName, string constraintName, string columnName, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                // Argument order here is constraint then table, the reverse of DropConstraint, so
                // swapping names when calling either method would target the wrong object.
                DropConstraintIfExists(oldConstraintName, tableName, internalTransaction);
                AddPrimaryKeyConstraintIfNotExists(tableName, constraintName, columnName, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Foreign key twin of RenameOrAddPrimaryKeyConstraint: the same drop-then-add order, and
        /// the same re-creation when both names match.
        /// </summary>
        protected void RenameOrAddForeignKeyConstraint(string oldConstraintName, string tableName, string constraintName, string columnName, 
            string referenceTableName, string referenceColumnName, string additional, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                DropConstraintIfExists(oldConstraintName, tableName, internalTransaction);
                AddForeignKeyConstraintIfNotExists(tableName, constraintName, columnName,
                    referenceTableName, referenceColumnName, additional, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Despite the generic name, this adds a default constraint; note that defaultValue comes
        /// before columnName, matching AddDefaultConstraint.
        /// </summary>
        protected void AddConstraintIfNotExists(string tableName, string constraintName, string defaultValue, string columnName, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (!CheckIfConstraintExists(constraintName, internalTransaction))
                {
                    AddDefaultConstraint(tableName, constraintName, defaultValue, columnName, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// Takes the constraint name first and the table second, and swaps them when calling
        /// DropConstraint. The existence test looks at the name alone.
        /// </summary>
        protected void DropConstraintIfExists(string constraintName, string tableName, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (CheckIfConstraintExists(constraintName, internalTransaction))
                {
                    DropConstraint(tableName, constraintName, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// Passes the name through AddParameter, unlike the DDL methods below, which use
        /// AddCustomParameter for identifiers.
        /// </summary>
        protected bool CheckIfConstraintExists(string constraintName, DbTransaction transaction = null)
        {
            int? result = GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("constraint_name", constraintName)
                .ExecuteScalarManaged<int?>();

            // Lifted comparison on int?: a null scalar gives false, as does 0, so only a positive
            // count counts as existing.
            return result > 0;
        }

        /// <summary>
        /// Table, constraint and column names go in through AddCustomParameter, in the same style
        /// as every other DDL method here; nothing is checked first, so callers wanting idempotence
        /// use the IfNotExists wrapper.
        /// </summary>
        protected void AddPrimaryKeyConstraint(string tableName, string constraintName, string columnName, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("CONSTRAINT_NAME", constraintName)
                .AddCustomParameter("COLUMN_NAME", columnName)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same three values as AddPrimaryKeyConstraint; which statement runs is decided by the
        /// reflected method passed to GetCommand.
        /// </summary>
        protected void AddUniqueConstraint(string tableName, string constraintName, string columnName, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("CONSTRAINT_NAME", constraintName)
                .AddCustomParameter("COLUMN_NAME", columnName)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Wraps each name in square brackets and joins them with "], [": {"A","B"} becomes "[A],
        /// [B]" and {"A"} becomes "[A]". An empty array yields "[]", and a name that already holds
        /// brackets is not escaped.
        /// </summary>
        protected void AddUniqueMulticolumnConstraint(string tableName, string constraintName, string[] columnNames, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("CONSTRAINT_NAME", constraintName)
                .AddCustomParameter("COLUMN_NAMES", "[" + string.Join("], [",columnNames) + "]")
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Six values are bound, and all of them are passed as given, including the
        /// referential-action text in additional.
        /// </summary>
        protected void AddForeignKeyConstraint(string tableName, string constraintName, string columnName,
            string referenceTableName, string referenceColumnName, string additional, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("CONSTRAINT_NAME", constraintName)
                .AddCustomParameter("COLUMN_NAME", columnName)
                .AddCustomParameter("REFERENCE_TABLE_NAME", referenceTableName)
                .AddCustomParameter("REFERENCE_COLUMN_NAME", referenceColumnName)
                .AddCustomParameter("ADDITIONAL", additional)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// The default value is passed as text, so a string literal must carry its own SQL quoting
        /// when supplied by the caller.
        /// </summary>
        protected void AddDefaultConstraint(string tableName, string constraintName, string defaultValue, string columnName, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("CONSTRAINT_NAME", constraintName)
                .AddCustomParameter("DEFAULT_VALUE", defaultValue)
                .AddCustomParameter("COLUMN_NAME", columnName)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Table first, constraint second; there is no existence check, so use
        /// DropConstraintIfExists when the constraint may be absent.
        /// </summary>
        protected void DropConstraint(string tableName, string constraintName, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("CONSTRAINT_NAME", constraintName)
                .ExecuteNonQueryManaged();
        }
        #endregion

        #region Indexes

        /// <summary>
        /// Unlike constraints, an index is checked by both name and table, so the same index name
        /// on another table does not block creation.
        /// </summary>
        protected void CreateNonclusteredIndexIfNotExists(string indexName, string tableName, string columnsNamesWithSortDirection, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (!CheckIfIndexExists(indexName, tableName, internalTransaction))
                {
                    CreateNonclusteredIndex(indexName, tableName, columnsNamesWithSortDirection, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// Runs DropIndex only when CheckIfIndexExists finds the pair, so a repeated call after a
        /// successful drop does nothing.
        /// </summary>
        protected void DropIndexIfExists(string indexName, string tableName, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (CheckIfIndexExists(indexName, tableName, internalTransaction))
                {
                    DropIndex(indexName, tableName, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// Two bound values, index name and table name; a null or zero scalar gives false, the same
        /// as the other existence checks.
        /// </summary>
        protected bool CheckIfIndexExists(string indexName, string tableName, DbTransaction transaction = null)
        {
            int? result = GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("index_name", indexName)
                .AddParameter("table_name", tableName)
                .ExecuteScalarManaged<int?>();

            return result > 0;
        }

        /// <summary>
        /// The column list with its sort directions is one caller-built string passed unchanged, so
        /// its formatting and quoting are entirely up to the caller.
        /// </summary>
        protected void CreateNonclusteredIndex(string indexName, string tableName, string columnsNamesWithSortDirection, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("INDEX_NAME", indexName)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("COLUMNS_NAMES", columnsNamesWithSortDirection)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// GetCommand gets an extra true argument here, the only call in this class that passes
        /// one.
        /// </summary>
        protected void DropIndex(string indexName, string tableName, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction, true)
                .AddCustomParameter("INDEX_NAME", indexName)
                .AddCustomParameter("TABLE_NAME", tableName)
                .ExecuteNonQueryManaged();
        }
        #endregion

        #region Version

        /// <summary>
        /// Matches on all three numbers at once; a row with the same version and update but a
        /// different release does not count.
        /// </summary>
        protected bool CheckIfVersionWithReleaseRowExists(int version, int update, int release, DbTransaction transaction = null)
        {
            int? result = GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("version", version)
                .AddParameter("update", update)
                .AddParameter("release", release)
                .ExecuteScalarManaged<int?>();

            return result > 0;
        }

        /// <summary>
        /// The stable flag is stored as 1 for true and 0 for false; the id column is not given, so
        /// its value comes from the table.
        /// </summary>
        protected void InsertVersionWithReleaseRow(int version, int update, int release, bool isStable, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("version", version)
                .AddParameter("update", update)
                .AddParameter("release", release)
                .AddParameter("stable", isStable ? 1 : 0)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Takes the same values as the insert; which row it changes and how is set by the command
        /// text looked up for this method.
        /// </summary>
        protected void UpdateVersionWithReleaseRow(int version, int update, int release, bool isStable, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("version", version)
                .AddParameter("update", update)
                .AddParameter("release", release)
                .AddParameter("stable", isStable ? 1 : 0)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Public, and the transaction has no default here. A new row is inserted as not stable;
        /// SetVersionWithReleaseAsStableWithChecking marks it stable later. If the row already
        /// exists, nothing happens.
        /// </summary>
        public void AddVersionWithReleaseRowWithChecking(int version, int update, int release, DbTransaction transaction)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (!CheckIfVersionWithReleaseRowExists(version, update, release, internalTransaction))
                {
                    // Reads the current largest id of the version table; an empty table makes the
                    // scalar null.
                    int? maxValue = GetMaxValue<int?>(Objects.Version.ObjectName, Objects.Version.IdColumnName, internalTransaction);
                    // Reseeds the id column to one past the current maximum: with a maximum of 7
                    // the text becomes "IDENTITY (8, 1)". When the table is empty, the column is
                    // left as it is.
                    if (maxValue != null)
                        AlterColumn(Objects.Version.ObjectName, Objects.Version.IdColumnName, $"IDENTITY ({maxValue + 1}, 1)", internalTransaction);

                    // Runs after the reseed so that the new row's id follows the existing ones.
                    InsertVersionWithReleaseRow(version, update, release, false, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// Updates only when the version, update and release row exists; for a missing row it does
        /// nothing and raises no error.
        /// </summary>
        public void SetVersionWithReleaseAsStableWithChecking(int version, int update, int release,
            DbTransaction transaction)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (CheckIfVersionWithReleaseRowExists(version, update, release, internalTransaction))
                {
                    UpdateVersionWithReleaseRow(version, update, release, true, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// The two-part counterpart of CheckIfVersionWithReleaseRowExists, matching on version and
        /// update only.
        /// </summary>
        protected bool CheckIfVersionRowExists(int version, int update, DbTransaction transaction = null)
        {
            int? result = GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("version", version)
                .AddParameter("update", update)
                .ExecuteScalarManaged<int?>();

            return result > 0;
        }

        /// <summary>
        /// Two-part form of InsertVersionWithReleaseRow; the stable flag is stored as 1 or 0 the
        /// same way.
        /// </summary>
        protected void InsertVersionRow(int version, int update, bool isStable, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("version", version)
                .AddParameter("update", update)
                .AddParameter("stable", isStable ? 1 : 0)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Sets the stable flag on the version and update row; whether it ever sets the flag back
        /// to false depends only on the isStable the caller passes.
        /// </summary>
        protected void UpdateVersionRow(int version, int update, bool isStable, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("version", version)
                .AddParameter("update", update)
                .AddParameter("stable", isStable ? 1 : 0)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same steps as AddVersionWithReleaseRowWithChecking without a release number: check,
        /// reseed from the current maximum id, then insert as not stable.
        /// </summary>
        public void AddVersionRowWithChecking(int version, int update, DbTransaction transaction)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (!CheckIfVersionRowExists(version, update, internalTransaction))
                {
                    // As in the release variant: a maximum of 12 gives "IDENTITY (13, 1)", and a
                    // null maximum skips the AlterColumn call.
                    int? maxValue = GetMaxValue<int?>(Objects.Version.ObjectName, Objects.Version.IdColumnName, internalTransaction);
                    if (maxValue != null)
                        AlterColumn(Objects.Version.ObjectName, Objects.Version.IdColumnName, $"IDENTITY ({maxValue + 1}, 1)", internalTransaction);

                    InsertVersionRow(version, update, false, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// Marks an existing version and update row as stable; if no such row exists, nothing is
        /// done.
        /// </summary>
        public void SetVersionAsStableWithChecking(int version, int update,
            DbTransaction transaction)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (CheckIfVersionRowExists(version, update, internalTransaction))
                {
                    UpdateVersionRow(version, update, true, internalTransaction);
                }
            }, transaction);
        }

        #endregion

        #region Columns

        /// <summary>
        /// Checks by table and column name; when the column already exists, its type and additional
        /// text are not compared or changed.
        /// </summary>
        protected void AddColumnIfNotExists(string tableName, string columnName, string type, string additional, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (!CheckIfColumnExists(tableName, columnName, internalTransaction))
                {
                    AddColumn(tableName, columnName, type, additional, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// Drops the column only when CheckIfColumnExists finds it, so repeated runs are harmless.
        /// </summary>
        protected void DropColumnIfExists(string tableName, string columnName, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (CheckIfColumnExists(tableName, columnName, internalTransaction))
                {
                    DropColumn(tableName, columnName, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// Same positive-count rule as the other checks; a null or zero scalar means the table is
        /// absent.
        /// </summary>
        protected bool CheckIfTableExists(string tableName, DbTransaction transaction = null)
        {
            int? result = GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_name", tableName)
                .ExecuteScalarManaged<int?>();

            return result > 0;
        }

        /// <summary>
        /// Both names are bound through AddParameter; the result is true only for a positive
        /// scalar.
        /// </summary>
        protected bool CheckIfColumnExists(string tableName, string columnName, DbTransaction transaction = null)
        {
            int? result = GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_name", tableName)
                .AddParameter("column_name", columnName)
                .ExecuteScalarManaged<int?>();

            return result > 0;
        }

        /// <summary>
        /// Unlike the other checks, the names go through AddCustomParameter, and the answer is
        /// inverted: true only when the scalar is null, while any number, 0 included, gives false.
        /// </summary>
        protected bool CheckIfColumnIsUnique(string tableName, string columnName, DbTransaction transaction = null)
        {
            var result = GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("COLUMN_NAME", columnName)
                .ExecuteScalarManaged<int?>();

            return result == null;
        }

        /// <summary>
        /// type and additional are inserted as given, so nullability or defaults must be written
        /// into additional by the caller.
        /// </summary>
        protected void AddColumn(string tableName, string columnName, string type, string additional, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("COLUMN_NAME", columnName)
                .AddCustomParameter("TYPE", type)
                .AddCustomParameter("ADDITIONAL", additional)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// No existence check; DropColumnIfExists adds one.
        /// </summary>
        protected void DropColumn(string tableName, string columnName, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("COLUMN_NAME", columnName)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// additional carries the whole column change; the version methods pass an IDENTITY clause
        /// through it.
        /// </summary>
        protected void AlterColumn(string tableName, string columnName, string additional, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("COLUMN_NAME", columnName)
                .AddCustomParameter("ADDITIONAL", additional)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Runs AlterColumn only when the column exists, so a missing column is skipped without an
        /// error.
        /// </summary>
        protected void AlterColumnWithChecking(string tableName, string columnName, string additional, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                if (CheckIfColumnExists(tableName, columnName, internalTransaction))
                {
                    AlterColumn(tableName, columnName, additional, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// The scalar is converted to T by ExecuteScalarManaged; the version methods use int? so
        /// that an empty table can come back as null.
        /// </summary>
        protected T GetMaxValue<T>(string tableName, string columnName, DbTransaction transaction = null)
        {
            return GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("COLUMN_NAME", columnName)
                .ExecuteScalarManaged<T>();
        }

        /// <summary>
        /// A separate command from SetIdentityInsertOff; nothing here turns the setting off again,
        /// so callers must pair the two calls themselves.
        /// </summary>
        protected void SetIdentityInsertOn(string tableName, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Counterpart of SetIdentityInsertOn, taking only the table name.
        /// </summary>
        protected void SetIdentityInsertOff(string tableName, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Requests a non-nullable int, unlike the int? used by GetMaxValue in the version methods.
        /// </summary>
        protected int GetNextValueForIdentity(string tableName, string columnName, DbTransaction transaction = null)
        {
            return GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("COLUMN_NAME", columnName)
                .ExecuteScalarManaged<int>();
        }

        /// <summary>
        /// The seed is turned into text with ToString and sent through AddCustomParameter, the same
        /// route as the table and column names.
        /// </summary>
        protected void AlterColumnIdentitySeed(string tableName, string columnName, int seed, DbTransaction transaction = null)
        {
            GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("COLUMN_NAME", columnName)
                .AddCustomParameter("SEED", seed.ToString())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Computes the seed and applies it in one transaction, so the value read and the value
        /// written come from the same pass.
        /// </summary>
        protected void AlterColumnIdentitySeed(string tableName, string columnName, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                // If the next value is 15, the following call sends SEED as "15".
                int nextSeed = GetNextValueForIdentity(tableName, columnName, internalTransaction);
                AlterColumnIdentitySeed(tableName, columnName, nextSeed, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// All four names are sent through AddCustomParameter, and only a scalar of exactly 1 means
        /// the child rows satisfy the reference.
        /// </summary>
        protected bool CheckFkConstraintMet(string childTableName, string parentTableName, string childColumnName, string parentColumnName, DbTransaction transaction = null)
        {
            int? result = GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("CHILD_TABLE_NAME", childTableName)
                .AddCustomParameter("PARENT_TABLE_NAME", parentTableName)
                .AddCustomParameter("CHILD_COLUMN", childColumnName)
                .AddCustomParameter("PARENT_COLUMN", parentColumnName)
                .ExecuteScalarManaged<int?>();

            // Strict equality: null, 0 or any value other than 1 returns false.
            return result == 1;
        }

        /// <summary>
        /// Uses the same exactly-1 rule as CheckFkConstraintMet rather than the positive-count rule
        /// of the existence checks.
        /// </summary>
        protected bool CheckIfTableEmpty(string tableName, DbTransaction transaction = null)
        {
            int? result = GetCommand("Upgrade.Common", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLE_NAME", tableName)
                .ExecuteScalarManaged<int?>();

            // A null or any value but 1 is reported as not empty.
            return result == 1;
        }
        #endregion
    }
}
