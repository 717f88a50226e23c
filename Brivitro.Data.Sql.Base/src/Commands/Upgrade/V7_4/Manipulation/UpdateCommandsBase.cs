/*
 * Applies the data changes of the 7.4 upgrade. It seeds glossary term types and glossary
 * relationship types, runs two schema-update commands for tables and procedures, and records
 * version 7.4.0. Each seed row goes through a protected helper that builds a command from its own
 * MethodBase, binds named parameters and executes it. The two batch methods run all their rows in
 * one transaction from RunTransactionally.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_4.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_4.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands
        where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, 
            string connectionString)
            : base(configurationData, "Upgrade.V7_4.Manipulation")
        {
        }

        /// <summary>
        /// Four rows are inserted in a fixed order through InsertGlossaryTermTypesValue, all
        /// sharing one internalTransaction.
        /// </summary>
        public void InsertGlossaryTermTypesValues(DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // Titles are paired with icon ids 1 to 4 in order, for example "Term" with 1 and
                // "Policy" with 4. The ids are literals here, not looked up.
                InsertGlossaryTermTypesValue("Term", 1, internalTransaction);
                InsertGlossaryTermTypesValue("Category", 2, internalTransaction);
                InsertGlossaryTermTypesValue("Rule", 3, internalTransaction);
                InsertGlossaryTermTypesValue("Policy", 4, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Eight rows are inserted in one transaction, in the listed order.
        /// </summary>
        public void InsertGlossaryTermRelationshipTypesValues(DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // Rows flagged true use the same text for title and titleReverse, as "Related
                // term" and "Is a synonym of" do.
                InsertGlossaryTermRelationshipTypesValue("Related term", "Related term", true, internalTransaction);
                // Rows flagged false pair two different phrasings, for example "Replaces" with "Is
                // replaced by".
                InsertGlossaryTermRelationshipTypesValue("Replaces", "Is replaced by", false, internalTransaction);
                InsertGlossaryTermRelationshipTypesValue("Is calculated from", "Is used to calculate", false, internalTransaction);
                InsertGlossaryTermRelationshipTypesValue("Is a synonym of", "Is a synonym of", true, internalTransaction);
                InsertGlossaryTermRelationshipTypesValue("Has a preferred synonym", "Is a preferred synonym of", false, internalTransaction);
                InsertGlossaryTermRelationshipTypesValue("Is a type of", "Has a type", false, internalTransaction);
                InsertGlossaryTermRelationshipTypesValue("Contains", "Is contained in", false, internalTransaction);
                InsertGlossaryTermRelationshipTypesValue("Is used by", "Uses", false, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// This command takes no parameters and is not wrapped in RunTransactionally. It runs on
        /// whatever transaction the caller supplies.
        /// </summary>
        public void UpdateTablesSchemas(DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged();
        }

        public void UpdateProceduresSchemas(DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// The triple 7, 4, 0 mirrors V7_4 with a zero third part. SetVersionWithReleaseAsStable
        /// must use the same triple.
        /// </summary>
        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            AddVersionWithReleaseRowWithChecking(7, 4, 0, transaction);
        }

        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(7, 4, 0, transaction);
        }

        // helpers
        protected void InsertGlossaryTermTypesValue(string title, int? iconId, DbTransaction transaction = null)
        {
            // "title" and "icon_id" are bound by name, so they must match the parameter names in
            // the command text. iconId is an int?, although every shown caller passes a number.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("title", title)
                .AddParameter("icon_id", iconId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// This helper is called only from InsertGlossaryTermRelationshipTypesValues in the shown
        /// code, once per relationship type.
        /// </summary>
        protected void InsertGlossaryTermRelationshipTypesValue(string title,
            string titleReverse,
            bool isSymmetrical,
            DbTransaction transaction = null)
        {
            // Three named parameters are bound: the two title strings and the bool is_symmetrical.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("title", title)
                .AddParameter("title_reverse", titleReverse)
                .AddParameter("is_symmetrical", isSymmetrical)
                .ExecuteNonQueryManaged();
        }
    }
}
