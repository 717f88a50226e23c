/*
 * Runs the data steps of the 8.2 upgrade. Most methods run one fixed SQL script, which GetCommand
 * finds by the identity of the calling method. The loop-driven steps take lookup delegates as
 * arguments and pass each of them the internal transaction from RunTransactionally, so their reads
 * see the updates made earlier in the same loop. The version methods wrap the shared checking
 * helpers with the parts 8, 2 and 0, and they open and close the upgrade sequence.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Shared.Helpers;
using DefaultNameOverride = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Table.DefaultNameOverride;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_2.Manipulation
{
    /// <summary>
    /// Data changes for the 8.2 upgrade.
    /// </summary>
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, Data.Base.Interfaces.Upgrade.V8_2.Manipulation.IUpdateCommands
        where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V8_2.Manipulation")
        {
        }

        public void UpdateGlossaryTermRelationshipTypesTable(DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Gives each repeated term a new title by raising a counter from 1 until the generated
        /// title passes name validation and is not already used by any term.
        /// </summary>
        public void UpdateRepeatedGlossaryTerms(System.Func<DbTransaction, IEnumerable<TermIdTitle>> getRepeatedGlossaryTermsFunction, DbTransaction transaction = null)
        {
            // A single definition supplies the Title parameter name for every existence check in
            // the loop.
            GlossaryTermsDefinition definition = new GlossaryTermsDefinition();

            RunTransactionally(internalTransaction =>
            {
                // get repeated terms
                var repeatedTerms = getRepeatedGlossaryTermsFunction.Invoke(internalTransaction);

                foreach (var repeatedTerm in repeatedTerms)
                {
                    // The counter restarts at 1 for every term. A title taken by an earlier rename
                    // is skipped because the existence check runs inside the same transaction.
                    int i = 1;
                    bool newTitleIsValid = false;
                    // The loop ends only once a title has been written. Each rejected candidate
                    // moves on to the next counter value.
                    while (!newTitleIsValid)
                    {
                        // The candidate is built from the original title and the counter. If the
                        // candidates for 1 and 2 are rejected, the one for 3 is tried next.
                        string newTitle = GetTitleForRepeatedTerm(repeatedTerm.Title, i);
                        var validationResult = NameValidationHelper.ValidateNewName(newTitle, "glossary term");

                        // Because of &&, the existence query runs only for titles that pass
                        // validation. A null scalar result is taken to mean that no term holds the
                        // title yet.
                        if (validationResult.IsValid && GetCommand().AddParameter(definition.Parameters.Title.ParameterName, newTitle).ExecuteScalarManaged<int?>() == null)
                        {
                            // Renames only this term, found by its id, to the accepted title.
                            GetCommand().AddParameter(DefaultNameOverride.TermId, repeatedTerm.TermId)
                                .AddParameter(DefaultNameOverride.Title, newTitle).ExecuteNonQueryManaged();
                            newTitleIsValid = true;
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Fills the datatypes table, so CreateDatatypesTable must have run before it.
        /// </summary>
        public void InsertDatatypesValues(DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Sets show_schema only for documentations with more than one schema. The others keep the
        /// column default.
        /// </summary>
        public void UpdateDatabasesTableForShowShema(System.Func<DbTransaction, IEnumerable<int>> getDocumentationIdsFunction, System.Func<int, DbTransaction, int> getDocumentationSchemasCountFunction, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                var documentationIds = getDocumentationIdsFunction.Invoke(internalTransaction);

                foreach (var documentationId in documentationIds)
                {
                    // This makes one count query per documentation, inside the same transaction.
                    int schemasCount = getDocumentationSchemasCountFunction.Invoke(documentationId, internalTransaction);

                    // For example, a count of 2 writes ShowSchema true for that documentation,
                    // while a count of 1 or 0 writes nothing.
                    if (schemasCount > 1)
                    {
                        GetCommand()
                            .AddParameter(DefaultNameOverride.DocumentationId, documentationId)
                            .AddParameter(DefaultNameOverride.ShowSchema, true)
                            .ExecuteNonQueryManaged();
                    }
                }
            });
        }

        public void UpdateDatabasesTableForClasses(DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Version 8.2.0. The release parts must match the ones passed in
        /// SetVersionWithReleaseAsStable.
        /// </summary>
        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            AddVersionWithReleaseRowWithChecking(8, 2, 0, transaction);
        }

        /// <summary>
        /// Needs the code column from AddCodeInGlossaryTermTypesTable to exist before it runs.
        /// </summary>
        public void UpdateGlossaryTermTypesTable(DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).ExecuteNonQueryManaged();
        }

        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            // The Upgrade sequence calls this last, after every schema and data step has
            // succeeded.
            SetVersionWithReleaseAsStableWithChecking(8, 2, 0, transaction);
        }
    }
}
