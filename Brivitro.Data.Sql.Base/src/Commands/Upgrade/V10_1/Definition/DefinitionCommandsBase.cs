/*
 * Brings a database schema to the 10.1 layout: it creates two tables, adds ten nullable text
 * columns and applies a batch of constraint and index statements, skipping work that is already
 * present. The table methods pass their own MethodBase to GetCommand and run inside
 * RunTransactionally, whose lambda receives the transaction that every check and create uses.
 * AddMissingConstraintsAndIndices cuts one command text on "GO" and feeds each fragment to four
 * private handlers. Each handler pulls names out of the fragment with regular expressions, strips
 * brackets through PrepareSQLObjectName and queries the database, then runs the trimmed fragment
 * only when its check passes.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V10_1.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using System;
using System.Data.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Reflection;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using System.Text.RegularExpressions;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_1.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands where ConnectionType : DbConnection, new()
    {
        #region Constructor

        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_1.Definition") { }

        #endregion

        #region Public method

        /// <summary>
        /// Creates the DataProcesses table only when CheckIfTableExists reports it absent, so a
        /// second run issues no second create.
        /// </summary>
        public void CreateTableDataProcesses(DbTransaction transaction = null)
        {
            // Captured here, outside the lambda, because GetCurrentMethod called inside it would
            // return the lambda's own method rather than this one.
            var method = MethodBase.GetCurrentMethod();
            var tableName = Objects.DataProcesses.ObjectName;

            RunTransactionally(
                internalTransaction => {
                    // The existence check and the create use the internal transaction handed to
                    // the lambda.
                    if( !CheckIfTableExists(tableName, internalTransaction) )
                    {
                        GetCommand(method, internalTransaction).ExecuteNonQueryManaged();
                    }
                },
                transaction
            );
        }

        public void CreateTableDataFlows(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var tableName = Objects.DataFlows.ObjectName;

            RunTransactionally(
                internalTransaction => {
                    if( !CheckIfTableExists(tableName, internalTransaction) )
                    {
                        GetCommand(method, internalTransaction).ExecuteNonQueryManaged();
                    }
                    // Called on every run, not only after a fresh create, so an already existing
                    // data_flows table also goes through the IX_data_flows_process_id step on
                    // process_id.
                    CreateNonclusteredIndexIfNotExists(
                        "IX_data_flows_process_id",
                        tableName,
                        "process_id",
                        internalTransaction
                    );
                },
                transaction
            );
        }

        /// <summary>
        /// The loop bound is inclusive, so i runs from 1 to 10 and adds param1 through param10,
        /// each nvarchar(4000) and NULL, to the Databases table. There is no RunTransactionally
        /// wrapper here; each call gets the caller's transaction as given.
        /// </summary>
        public void AddParamsInDatabasesTable(DbTransaction transaction = null)
        {
            for( int i = 1; i <= 10; i++ )
            {
                AddColumnIfNotExists(
                    Objects.Databases.ObjectName,
                    $"param{i}",
                    "nvarchar(4000)",
                    "NULL",
                    transaction
                );
            }
        }

        public void AddMissingConstraintsAndIndices(DbTransaction transaction = null)
        {
            // The stored text is not executed as a whole: it is cut at every "GO", matched
            // case-sensitively with empty pieces kept, and each piece is handled on its own.
            var commands = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .CommandText.Split(new[] { "GO" }, StringSplitOptions.None);

            // Every fragment goes through all four handlers, and each handler acts only when its
            // own name pattern matches that fragment.
            foreach( var command in commands )
            {
                AddPrimaryKey(command, transaction);
                AddIndex(command, transaction);
                AddUniqueConstraint(command, transaction);
                AddFKConstraint(command, transaction);
            }
        }

        private void AddPrimaryKey(string command, DbTransaction transaction = null)
        {
            // The lazy group takes the text between "ADD CONSTRAINT " and the nearest " PRIMARY
            // KEY". For example, "ALTER TABLE [t] ADD CONSTRAINT [PK_t] PRIMARY KEY ([id])" yields
            // "[PK_t]", which PrepareSQLObjectName turns into "PK_t".
            var pkConstraintNameRegex = new Regex(@"(?<=(ADD CONSTRAINT\s))(.*?)(?=\sPRIMARY KEY)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            var pkConstraintNameMatch = pkConstraintNameRegex.Match(command);

            if( pkConstraintNameMatch.Success )
            {
                var pkConstraintName = PrepareSQLObjectName(pkConstraintNameMatch.Value);

                // Existence is judged by constraint name only; if a constraint with that name is
                // found, the fragment is not run.
                if( !CheckIfConstraintExists(pkConstraintName, transaction) )
                {
                    CreateCommand(command.Trim(), transaction).ExecuteNonQueryManaged();
                }
            }
        }

        private void AddIndex(string command, DbTransaction transaction = null)
        {
            var indexNameRegex = new Regex(@"(?<=(CREATE INDEX\s))(.*?)(?=\sON)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Takes the text after the first "ON " up to the next whitespace. "CREATE INDEX [IX_a]
            // ON [t] ([c])" gives table "[t]" and index "[IX_a]", and a schema-qualified
            // "[dbo].[t]" becomes "dbo.t" once brackets are stripped.
            var tableNameRegex = new Regex(@"(?<=(ON ))(.*?)(?=\s)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            var indexNameMatch = indexNameRegex.Match(command);

            if( indexNameMatch.Success )
            {
                var indexName = PrepareSQLObjectName(indexNameMatch.Value);
                var tableName = PrepareSQLObjectName(tableNameRegex.Match(command).Value);

                if( !CheckIfIndexExists(indexName, tableName, transaction) )
                {
                    CreateCommand(command.Trim(), transaction).ExecuteNonQueryManaged();
                }
            }
        }

        private void AddUniqueConstraint(string command, DbTransaction transaction = null)
        {
            var ukConstraintRegex = new Regex(@"(?<=(ADD CONSTRAINT\s))(.*?)(?=\sUNIQUE)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Reads the table between "ALTER TABLE " and " ADD CONSTRAINT"; AddFKConstraint uses
            // the same pattern for its table.
            var tableNameRegex = new Regex(@"(?<=(ALTER TABLE\s))(.*?)(?=\sADD\sCONSTRAINT)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // The greedy group runs to the last ")" in the fragment, so "UNIQUE ([a], [b])"
            // captures the whole list "[a], [b]".
            var columnsRegex = new Regex(@"(?<=(UNIQUE\s\())(.*)(?=\))", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            var ukConstraintMatch = ukConstraintRegex.Match(command);

            if( ukConstraintMatch.Success )
            {
                var ukConstraintName = PrepareSQLObjectName(ukConstraintMatch.Value);
                var tableName = PrepareSQLObjectName(tableNameRegex.Match(command).Value);
                // Brackets are removed first, then a list is rejoined with "],[" inside, e.g.
                // "[a], [b]" becomes "a],[b"; a single column is only trimmed.
                var columns = PrepareUniqueColumnNames(PrepareSQLObjectName(columnsRegex.Match(command).Value));

                // Creation here depends only on CheckIfColumnIsUnique's answer for the table and
                // the prepared column text.
                if( CheckIfColumnIsUnique(tableName, columns, transaction) )
                {
                    CreateCommand(command.Trim(), transaction).ExecuteNonQueryManaged();
                }
            }
        }

        /// <summary>
        /// Adds a foreign key when the constraint is absent and the child table is empty or every
        /// existing child value already has a matching parent row.
        /// </summary>
        private void AddFKConstraint(string command, DbTransaction transaction = null)
        {
            var fkConstraintNameRegex = new Regex(@"(?<=(ADD CONSTRAINT\s))(.*?)(?=\sFOREIGN KEY)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            var parentTableRegex = new Regex(@"(?<=(ALTER TABLE\s))(.*?)(?=\sADD\sCONSTRAINT)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // For "ALTER TABLE [c] ADD CONSTRAINT [FK_c_p] FOREIGN KEY ([p_id]) REFERENCES [p]
            // ([id])" these patterns give referenceTable "p" (the text up to "(", then trimmed),
            // primaryKeyField "id" and foreignKeyField "p_id"; the constraint is "FK_c_p".
            var referenceTableRegex = new Regex(@"(?<=(REFERENCES\s))(.*?)(?=\()", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            var primaryKeyFieldRegex = new Regex(@"(?<=(REFERENCES(.*)\())(.*?)(?=\))", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            var foreignKeyFieldRegex = new Regex(@"(?<=(FOREIGN\sKEY\s\())(.*?)(?=\)\sREFERENCES)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            var fkConstraintNameMatch = fkConstraintNameRegex.Match(command);

            if( fkConstraintNameMatch.Success )
            {
                var fkConstraint = PrepareSQLObjectName(fkConstraintNameMatch.Value);
                // parentTable holds the ALTER TABLE target, the table that carries the foreign key
                // column; in the example above it is "c".
                var parentTable = PrepareSQLObjectName(parentTableRegex.Match(command).Value);
                var referenceTable = PrepareSQLObjectName(referenceTableRegex.Match(command).Value);
                var primaryKeyField = PrepareSQLObjectName(primaryKeyFieldRegex.Match(command).Value);
                var foreignKeyField = PrepareSQLObjectName(foreignKeyFieldRegex.Match(command).Value);

                // The name-existence check applies in every case, so an already existing
                // constraint of that name is not created again.
                if( !CheckIfConstraintExists(fkConstraint, transaction) && 
                    (CheckIfTableEmpty(parentTable, transaction) || 
                    CheckFkConstraintMet(parentTable, referenceTable, foreignKeyField, primaryKeyField, transaction)))
                {
                    // Reached when the name is new and either the table is empty or
                    // CheckFkConstraintMet passed; because || short-circuits, that data check is
                    // never queried for an empty table.
                    CreateCommand(command.Trim(), transaction).ExecuteNonQueryManaged();
                }
            }
        }

        private string PrepareSQLObjectName(string name)
        {
            // Trims the name and removes every square bracket, inner ones included, so "[dbo].[t]"
            // becomes "dbo.t" and " [PK_t] " becomes "PK_t".
            return name.Trim().Replace("[", "").Replace("]", "");
        }

        private string PrepareUniqueColumnNames(string columnNames)
        {
            // The split is on commas only, so "a, b" gives "a" and " b", and the spaces are
            // trimmed before joining.
            string[] columns = columnNames.Split(',');
            if (columns.Length == 1)
            {
                return columns[0].Trim();
            }
            return string.Join("],[", Array.ConvertAll(columns, c => c.Trim()));
        }

        #endregion
    }
}
