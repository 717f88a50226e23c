/*
 * Reads business-glossary data: glossaries, terms, term types, relationships, data links, linkable
 * objects and feedback data. It also runs a search for objects that have data links. Most methods
 * fetch a stored command through GetCommand keyed by their own MethodBase, bind named values and
 * map the result rows to model objects or single values. The search instead builds its script in
 * code. It splits the search words, picks table and/or column subqueries from the requested types,
 * joins them with UNION ALL and wraps them in an outer SELECT. It then fills custom placeholders
 * with documentation ids, quoted types, per-word filters and an optional TOP clause. Virtual
 * members let derived classes replace any piece of that script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Brivitro.Data.Base.Commands.Executing;
using Brivitro.Data.Base.Interfaces.Select.BusinessGlossaries;
using Brivitro.Data.Sql.Base.Commands.Executing;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data;
using Brivitro.Model.Data.BusinessGlossary;
using System.Data.Common;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.FeedbackWidgetData;
using Brivitro.Data.Sql.Base.Commands.Common;

namespace Brivitro.Data.Sql.Base.Commands.Select.BusinessGlossaries
{
    public class BusinessGlossariesCommandsBase<ConnectionType>
        : CommandsBase<ConnectionType>, IBusinessGlossariesCommands
        where ConnectionType : DbConnection, new()
    {

        /// <summary>
        /// Returns the mapped rows and also hands the built command back through dbCommandExtended.
        /// typesList must be non-null, because it is expanded before use.
        /// </summary>
        public virtual Task<List<T>> GetObjectsWithDataLinks<T>(int? termId,
            string word,
            bool mappedOnly,
            IEnumerable<int> documentationsIds,
            IEnumerable<string> typesList,
            int? maxResultsCount,
            out ICommandExtended dbCommandExtended,
            DbTransaction transaction = null,
            bool useSuffix = false) where T : ObjectWithDataLink, new()
        {
            // With the base escaping, which returns the text unchanged, a null word throws when
            // split. A blank word gives an empty list and therefore no filter text.
            List<string> searchWordsList = SplitSearchWords(EscapeSearchWordsWildcards(word));
            // An entry may hold several comma-separated types: {"TABLE,VIEW", "TABLE COLUMN"}
            // becomes {"TABLE", "VIEW", "TABLE COLUMN"}. This flattened sequence feeds both the
            // script choice and the TYPES value.
            typesList = typesList.SelectMany(x => x.Split(','));
            // DOCUMENTATIONS becomes "1,2" for ids {1, 2}, and the literal NULL when ids are null
            // or empty. TYPES quotes each type and doubles embedded quotes, so {"TABLE", "O'X"}
            // becomes 'TABLE','O''X'. TOP_RESULTS is "TOP 50" for 50, or empty when no limit is
            // given.
            DbCommand addCustomParameter = CreateCommand(PrepareGetObjectsWithDataLinksScript(typesList: typesList, useSuffix: useSuffix), transaction)
                 .AddParameter("term_id", termId)
                 .AddParameter("mapped_only", mappedOnly)
                 .AddCustomParameter("DOCUMENTATIONS", documentationsIds != null && documentationsIds.Count() > 0 ? string.Join(",", documentationsIds) : "NULL")
                 .AddCustomParameter("TYPES", "'" + String.Join("','", typesList.Select(t => t?.Replace("'", "''"))) + "'")
                 .AddCustomParameter("TABLES_FILTER", GetTablesWhereFilterParameterForGetObjectsWithDataLinks(searchWordsList))
                 .AddCustomParameter("TABLES_COLUMNS_FILTER", GetTablesColumnsWhereFilterParameterForGetObjectsWithDataLinks(searchWordsList))
                 .AddCustomParameter("TOP_RESULTS", maxResultsCount == null ? String.Empty : string.Format("TOP {0}", maxResultsCount));
            // The same wrapper instance is both handed to the caller and used to run the query.
            dbCommandExtended = new DbCommandExtended(addCustomParameter);
            return (dbCommandExtended as DbCommandExtended).ExecuteForObjects<T>();
        }

        protected virtual string PrepareGetObjectsWithDataLinksScript(IEnumerable<string> typesList, bool useSuffix = false)
        {
            // The {@CUSTOM_PARAMETER_TOP_RESULTS} slot lines up with the TOP_RESULTS custom
            // parameter, so an empty value leaves a plain SELECT *.
            return
                "SELECT {@CUSTOM_PARAMETER_TOP_RESULTS} *" + Environment.NewLine +
                "  FROM" + Environment.NewLine +
                "      (" + Environment.NewLine +
                PrepareGetObjectsWithDataLinksInnerScriptBody(typesList: typesList, useSuffix: useSuffix) + Environment.NewLine +
                "           ) AS [results];";
        }

        protected virtual string PrepareGetObjectsWithDataLinksInnerScriptBody(IEnumerable<string> typesList, bool useSuffix = false)
        {
            var queries = new List<string>();
            // Types are matched exactly and case-sensitively, so "table" would not select the
            // table subquery.
            if (typesList.Contains("TABLE") || typesList.Contains("VIEW") || typesList.Contains("STRUCTURE"))
            {
                queries.Add(GetTableObjectsWithDataLinks(useSuffix));
            }
            if (typesList.Contains("TABLE COLUMN") || typesList.Contains("VIEW COLUMN") || typesList.Contains("STRUCTURE COLUMN"))
            {
                queries.Add(GetColumnsObjectsWithDataLinks(useSuffix));
            }
            // When no requested type matches either group, a zero-row query keeps the outer SELECT
            // valid instead of leaving the derived table empty.
            if (queries.Count == 0)
            {
                queries.Add(GetNoResultsQuery());
            }
            // With both groups requested, the result is the table subquery, then UNION ALL, then
            // the column subquery.
            return string.Join(
                Environment.NewLine + "       UNION ALL" + Environment.NewLine,
                queries);
        }

        protected virtual string GetTableObjectsWithDataLinks(bool useSuffix = false)
        {
            // The query text is looked up through this method's own MethodBase, with useSuffix
            // passed through.
            return GetCommandQuery(MethodInfo.GetCurrentMethod(), useSuffix);
        }

        protected virtual string GetColumnsObjectsWithDataLinks(bool useSuffix = false)
        {
            return GetCommandQuery(MethodInfo.GetCurrentMethod(), useSuffix);
        }

        protected virtual string GetNoResultsQuery()
        {
            // Returns a single column named NULL and no rows.
            return "SELECT TOP(0) NULL AS [NULL]";
        }

        /// <summary>
        /// Hook for derived classes. The base returns the words unchanged, so LIKE wildcards in the
        /// input are not escaped here.
        /// </summary>
        protected virtual string EscapeSearchWordsWildcards(string words)
        {
            return words;
        }

        /// <summary>
        /// Splits on spaces, drops empty pieces, removes exact duplicates and orders longest first:
        /// "ab  order ab" gives ["order", "ab"].
        /// </summary>
        protected List<string> SplitSearchWords(string words)
        {
            return words.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries)
                        .Distinct()
                        .OrderByDescending(x => x.Length).ToList();
        }

        protected virtual string GetTablesWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            // An empty string adds no extra condition to the query.
            if (wordsList.Count == 0)
            {
                return String.Empty;
            }
            // A word matches when it appears, case-insensitively, in "schema.name" or in the
            // title. When schema is NULL, COALESCE drops the prefix so only the name is searched.
            // Backslash is the LIKE escape character.
            string conditionString =
                "(LOWER(COALESCE([current].[schema] + '.', '') + [current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\'" + Environment.NewLine +
                "             OR LOWER([current].[title]) LIKE '%' + LOWER('{0}') + '%' ESCAPE '\\')";
            return JoinConditionStrings(wordsList, conditionString);
        }

        protected virtual string GetTablesColumnsWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
            {
                return String.Empty;
            }
            // Same test as the table filter, but the searched path is the parent's schema and name
            // plus the column name, e.g. "dbo.orders.id".
            string conditionString =
                "(LOWER(COALESCE([current_parent].[schema] + '.', '') + [current_parent].[name] + '.' + [current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\'" + Environment.NewLine +
                "             OR LOWER([current].[title]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\')";
            return JoinConditionStrings(wordsList, conditionString);
        }

        protected string JoinConditionStrings(List<string> wordsList, string conditionString)
        {
            // Starts with AND so the text can be appended to an existing WHERE clause. Word
            // conditions are joined with AND, so every word must match. Quotes are doubled before
            // formatting, and ["ab", "cd"] gives AND (cond(ab) AND cond(cd)).
            return
                "AND" + Environment.NewLine +
                "         (" +
                 String.Join(
                    Environment.NewLine +
                    "          AND",
                    wordsList.Select(x => String.Format(conditionString, x?.Replace("'", "''")))) +
                ")";
        }

        public BusinessGlossariesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData: configurationData, commandsPrefix: "Select.BusinessGlossaries")
        {
        }

        public List<BusinessGlossaryObject> GetBusinessGlossaries(int? documentationId, DbTransaction transaction = null)
        {
            // This method passes an empty first argument to SetCustomFieldsForSelect, while the
            // term queries pass "gt".
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", documentationId)
                .SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
                .ExecuteForObjects<BusinessGlossaryObject>();
        }

        public List<string> GetTitleExistingNumbers(string baseName, DbTransaction transaction = null)
        {
            // Returns the values of the "number" column for rows matching base_name.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("base_name", baseName)
                .ExecuteForValues<string>("number");
        }

        public bool CheckIfTitleExists(string baseName, DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("base_name", baseName)
                .ExecuteForIfExistsManaged();
        }

        public List<T> GetTerms<T>(int? documentationId, int? parentId, bool anyParentId, int? termId, string termTitle, DbTransaction transaction = null)
            where T : TermObject, new()
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", documentationId)
                .AddParameter("parent_id", parentId)
                .AddParameter("any_parent_id", anyParentId)
                .AddParameter("term_id", termId)
                .AddParameter("term_title", termTitle)
                .SetCustomFieldsForSelect("gt", "CUSTOM_FIELDS")
                .ExecuteForObjects<T>();
        }

        public BaseFeedbackWidgetDataObject GetMovedTermsFeedbackData(DbTransaction transaction = null, params int[] termIds)
        {
            // Ids are joined into text, so {4, 9} gives "4,9", and no ids gives an empty string.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddCustomParameter("TERM_IDS", String.Join(",", termIds))
                .ExecuteForObject<BaseFeedbackWidgetDataObject>();
        }

        public List<TermDocObject> GetTermsDoc(int databaseId,
            string[] availableTermTypes,
            string[] excludedTypes,
            bool withOther,
            DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("without_exclusions", (excludedTypes?.Count() ?? 0) == 0)
                .AddParameter("with_other", withOther)
                .AddCustomParameter("AVAILABLE_TYPES", "'" + String.Join("','", availableTermTypes.Select(t => t?.Replace("'", "''"))) + "'")
                .AddCustomParameter("EXCLUDED_TYPES", "'" + String.Join("','", (excludedTypes ?? new string[0]).Select(t => t?.Replace("'", "''"))) + "'")
                .SetCustomFieldsForSelect("gt", "CUSTOM_FIELDS")
                .ExecuteForObjects<TermDocObject>();
        }

        public List<TermTypeObject> GetTermTypes(DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .ExecuteForObjects<TermTypeObject>();
        }

        public TermTypeObject GetDefaultTermType(DbTransaction transaction = null)
        {
            // Gives the first returned row, or null when the query returns none.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .ExecuteForObjects<TermTypeObject>()
                .FirstOrDefault();
        }

        public List<T> GetTermRelationships<T>(int? termId, DbTransaction transaction = null)
            where T : TermRelationshipObject, new()
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("term_id", termId)
                .ExecuteForObjects<T>();
        }

        public List<T> GetTermParentChildRelationships<T>(int? termId, DbTransaction transaction = null)
            where T : TermRelationshipObjectSimple, new()
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("term_id", termId)
                .ExecuteForObjects<T>();
        }

        public List<TermRelationshipTypeObject> GetTermRelationshipTypes(DbTransaction transaction = null)
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .ExecuteForObjects<TermRelationshipTypeObject>();
        }

        public List<T> GetTermsAndTermRelationships<T>(int? termId, int? termIdFilter, DbTransaction transaction = null)
            where T : TermObjectWithRelationshipExtended, new()
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("term_id", termId)
                .AddParameter("term_id_filter", termIdFilter)
                .SetCustomFieldsForSelect("gt", "CUSTOM_FIELDS")
                .ExecuteForObjects<T>();
        }

        public List<T> GetTermsAndTermLinks<T>(int? termId, int? objectId, int? elementId, string objectType, DbTransaction transaction = null)
            where T : TermObjectWithLink, new()
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("term_id", termId)
                .AddParameter("object_id", objectId)
                .AddParameter("element_id", elementId)
                .AddParameter("object_type", objectType)
                .SetCustomFieldsForSelect("gt", "CUSTOM_FIELDS")
                .ExecuteForObjects<T>();
        }

        public List<T> GetDataLinks<T>(int? termId, int? objectId, DbTransaction transaction = null)
            where T : DataLinkObject, new()
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("term_id", termId)
                .AddParameter("object_id", objectId)
                .ExecuteForObjects<T>();
        }

        public List<T> GetDataLinks<T>(int? termId, DbTransaction transaction = null)
            where T : DataLinkObject, new()
        {
            // Same query with no object filter: object_id is bound as null.
            return GetDataLinks<T>(termId, null, transaction);
        }

        public bool CheckIfLinkExists(DataLinkObjectBase item, DbTransaction transaction = null)
        {
            // The lifted comparison treats a null scalar as not greater than 0, so no result gives
            // false, as does 0.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("term_id", item.TermId)
                .AddParameter("object_type", item.ObjectType)
                .AddParameter("objct_id", item.ObjectId)
                .AddParameter("element_id", item.ElementId)
                .ExecuteScalarManaged<int?>() > 0;
        }

        public List<T> GetLinkableObjects<T>(int? objectId, DbTransaction transaction = null)
            where T : LinkableObject, new()
        {
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .ExecuteForObjects<T>();
        }
        public List<int> GetBusinessGlossaryTerms(int? documentationId, DbTransaction transaction = null)
        {
            // Returns the values of the "term_id" column for the given documentation.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("documentation_id", documentationId)
                .ExecuteForValues<int>("term_id");
        }
    }
}
