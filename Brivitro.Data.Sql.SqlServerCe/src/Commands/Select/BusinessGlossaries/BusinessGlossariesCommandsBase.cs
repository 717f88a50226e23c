/*
 * Builds the glossary search SQL for data-linked objects in two dialects, SQL Server and SQL
 * Server Compact, choosing between them by testing the runtime type of Connection. The public
 * GetObjectsWithDataLinks call goes to the base class with useSuffix forced to true. The protected
 * overrides supply the outer script, the table and column sources, wildcard escaping and the
 * per-word filters. Each filter turns a word list into LIKE conditions: SQL Server lowercases both
 * sides, while Compact compares the text as stored.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Threading.Tasks;
using Brivitro.Data.Base.Commands.Executing;
using Brivitro.Data.Base.Interfaces.Select.BusinessGlossaries;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServerCe.Helpers;
using Brivitro.Model.Data.BusinessGlossary;
using Microsoft.Data.SqlClient;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Select.BusinessGlossaries
{
    public class BusinessGlossariesCommandsBase<ConnectionType> : Base.Commands.Select.BusinessGlossaries.BusinessGlossariesCommandsBase<ConnectionType>
        , IBusinessGlossariesCommands
        where ConnectionType : DbConnection, new()
    {
        public BusinessGlossariesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData,
                  "Select.BusinessGlossaries")
        {
        }

        /// <summary>
        /// Forwards every argument unchanged except useSuffix, which is always sent as true
        /// whatever the caller passed; command is filled by the base call.
        /// </summary>
        public override Task<List<T>> GetObjectsWithDataLinks<T>(int? term_id, string word, bool mapped_only, 
            IEnumerable<int> documentationsIds, IEnumerable<string> typesList, int? maxResultsCount,
            out ICommandExtended command, DbTransaction transaction = null, bool useSuffix = false)
        {
            return base.GetObjectsWithDataLinks<T>(term_id, word, mapped_only, documentationsIds, typesList, 
                maxResultsCount, out command, transaction, true);
        }

        protected override string PrepareGetObjectsWithDataLinksScript(IEnumerable<string> typesList, bool useSuffix = false)
        {
            // On SQL Server the inner body is built with false, and the statement ends with
            // OPTION(RECOMPILE), a SQL Server hint that compiles a fresh plan on each run. Compact
            // and any other connection get the body built with true and no hint.
            if(this.Connection is SqlConnection)
            {
                return "SELECT {@CUSTOM_PARAMETER_TOP_RESULTS} *" + Environment.NewLine
                     + "  FROM" + Environment.NewLine
                     + "      (" + Environment.NewLine
                     + base.PrepareGetObjectsWithDataLinksInnerScriptBody(typesList, false) + Environment.NewLine
                     + "           ) AS [results] OPTION(RECOMPILE);";
            }
            return "SELECT {@CUSTOM_PARAMETER_TOP_RESULTS} *" + Environment.NewLine
                 + "  FROM" + Environment.NewLine
                 + "      (" + Environment.NewLine
                 + base.PrepareGetObjectsWithDataLinksInnerScriptBody(typesList, true) + Environment.NewLine
                 + "           ) AS [results];";
        }

        /// <summary>
        /// Both source overrides ignore their argument and always ask the base for the true form.
        /// </summary>
        protected override string GetTableObjectsWithDataLinks(bool useSuffix = false)
        {
            return base.GetTableObjectsWithDataLinks(true);
        }
        protected override string GetColumnsObjectsWithDataLinks(bool useSuffix = false)
        {
            return base.GetColumnsObjectsWithDataLinks(true);
        }
        /// <summary>
        /// Delegates to EscapingSql, passing the current connection along with the words.
        /// </summary>
        protected override string EscapeSearchWordsWildcards(string words)
        {
            return EscapingSql.EscapeSearchWordsWildcards(this.Connection, words);
        }

        /// <summary>
        /// An empty list returns an empty string before any template is chosen. Otherwise the
        /// quote-escaped words and a template holding {0} go to JoinConditionStrings.
        /// </summary>
        protected override string GetTablesWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
                return String.Empty;
            string likeQuery = null;
            if (this.Connection is SqlConnection)
            {
                // Matches each word against schema.name and against title. COALESCE turns a NULL
                // schema into '', so schema dbo with name Orders gives 'dbo.Orders', and a NULL
                // schema gives just 'Orders'. LOWER on both sides makes the match
                // case-insensitive. ESCAPE '\' (written '\\' in C#) lets escaped % and _ in the
                // word match literally.
                likeQuery = "(LOWER(COALESCE([current].[schema] + '.', '') + [current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\'" + Environment.NewLine +
                            "             OR LOWER([current].[title]) LIKE '%' + LOWER('{0}') + '%' ESCAPE '\\')";
            }
            else if (this.Connection is SqlCeConnection)
            {
                // The Compact form uses the same pattern without LOWER, so case handling is left
                // to the database collation.
                likeQuery = "(COALESCE([current].[schema] + '.', '') + [current].[name] LIKE '%'+'{0}'+'%' ESCAPE '\\'" + Environment.NewLine +
                            "             OR [current].[title] LIKE '%'+'{0}'+'%' ESCAPE '\\')";
            }
            // Any other connection type reaches this line with likeQuery still null.
            return JoinConditionStrings(EscapeQuotes(wordsList), likeQuery);
        }
        protected override string GetTablesColumnsWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
                return String.Empty;

            string likeQuery = null;
            if (this.Connection is SqlConnection)
            {
                // The column form matches schema.table.column through the parent row. For example,
                // dbo, Orders and Id give 'dbo.Orders.Id', or 'Orders.Id' when the parent schema
                // is NULL. It also tests the column's own title.
                likeQuery = "(LOWER(COALESCE([current_parent].[schema] + '.', '') + [current_parent].[name] + '.' + [current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\'" + Environment.NewLine +
                            "             OR LOWER([current].[title]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\')";
            }
            else if (this.Connection is SqlCeConnection)
            {
                likeQuery = "(COALESCE([current_parent].[schema] + '.', '') + [current_parent].[name] + '.' + [current].[name] LIKE '%'+'{0}'+'%' ESCAPE '\\'" + Environment.NewLine +
                          "             OR [current].[title] LIKE '%'+'{0}'+'%' ESCAPE '\\')";
            }
            return JoinConditionStrings(EscapeQuotes(wordsList), likeQuery);
        }

        /// <summary>
        /// Doubles each single quote so that a word can sit inside the '{0}' literal, so O'Brien
        /// becomes O''Brien. Null entries stay null, and ConvertAll returns a new list, leaving the
        /// caller's list untouched.
        /// </summary>
        private static List<string> EscapeQuotes(List<string> wordsList)
        {
            return wordsList.ConvertAll(w => w?.Replace("'", "''"));
        }
    }
}
