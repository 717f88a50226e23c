/*
 * Read-only lookups for the 8.2 upgrade. Each one finds its SQL by the identity of the current
 * method and passes false to GetCommand. ExecuteForValues maps the named result columns either to
 * plain values or to TermIdTitle objects. These results feed the update steps as delegates: the
 * repeated terms drive the renaming, and the documentation ids together with the schema counts
 * drive the show_schema update.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_2.Select
{
    /// <summary>
    /// Lookup queries used by the 8.2 upgrade.
    /// </summary>
    public class GetCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, Data.Base.Interfaces.Upgrade.V8_2.Select.IGetCommands
        where ConnectionType : DbConnection, new()
    {
        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString): base(configurationData, "Upgrade.V8_2.Select")
        {}

        public List<TermIdTitle> GetRepeatedGlossaryTerms(DbTransaction transaction = null)
        {
            // Each row is a term id with its title, for the terms whose titles are repeated.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction, false).ExecuteForValues<TermIdTitle, int, string>("term_id", "title");
        }

        public int? GetGlossaryTermRelationshipTypeId(string title, DbTransaction transaction = null)
        {
            // A nullable result lets a caller tell a missing title apart from a found id.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction, false)
                .AddParameter("title", title)
                .ExecuteScalarManaged<int?>();
        }

        public IEnumerable<int> GetDocumentationIds(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction, false).ExecuteForValues<int>("database_id");
        }

        /// <summary>
        /// Counts the schema rows of one documentation. A documentation with no schemas gives 0.
        /// </summary>
        public int GetDocumenationSchemasCount(int documentationId, DbTransaction transaction = null)
        {
            // The counting happens in memory with LINQ over the schema values that the query
            // returns.
            return GetDocumenationSchemas(documentationId, transaction).Count();
        }

        protected IEnumerable<string> GetDocumenationSchemas(int documentationId, DbTransaction transaction = null)
        {
            // GetCurrentMethod here resolves to GetDocumenationSchemas, not the count method, so
            // the SQL is keyed to this protected method.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction, false)
                .AddParameter("database_id", (int?)documentationId)
                .ExecuteForValues<string>("schema");
        }
    }
}
