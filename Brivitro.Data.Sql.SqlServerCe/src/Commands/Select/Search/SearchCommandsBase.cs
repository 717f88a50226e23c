/*
 * Supplies the search command set with SQL fragments that match custom fields against the @word
 * parameter. Each fragment has a SQL Server form and a SQL Server Compact form, picked by the
 * runtime type of Connection. After the base constructor runs, the constructor here switches the
 * command prefix to one of two provider-specific names. The select fragment is built from the LIKE
 * fragment and the result name, so a change to either one shows up in the select column.
 */
using System;
using System.Data.Common;
using System.Data.SqlServerCe;
using Brivitro.Data.Base.Interfaces.Select.Search;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServerCe.Helpers;
using Microsoft.Data.SqlClient;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Select.Search
{
    public class SearchCommandsBase<ConnectionType> : Base.Commands.Select.Search.SearchCommandsBase<ConnectionType>
        , ISearchCommands
        where ConnectionType : DbConnection, new()
    {
        public SearchCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData,
                  "Select.Search")
        {
            // This runs after the base constructor and replaces the prefix it left; an
            // unrecognized connection keeps that base value.
            if (this.Connection is SqlConnection)
            {
                this.CommandsPrefix = "Select.Search.SqlServer";
            }
            else if (this.Connection is SqlCeConnection)
            {
                this.CommandsPrefix = "Select.Search.SqlServerCe";
            }
        }

        public override string GetCustomFieldResultName(string fieldName)
        {
            // For the field notes this gives found_in_notes, which the select part uses as the
            // alias of its flag column.
            return "found_in_" + fieldName;
        }
        public override string GetCustomFieldSelectPartForCommonWord(string fieldName)
        {
            // Emits a CASE that yields 1 when the field matches and 0 otherwise. Both branches
            // produce identical text that differs only through the LIKE part, and other
            // connections get an empty string.
            if (this.Connection is SqlConnection)
            {
                return "       CASE" + Environment.NewLine
                     + "           WHEN " + GetCustomFieldLikePartForCommonWord(fieldName) + Environment.NewLine
                     + "           THEN 1" + Environment.NewLine
                     + "           ELSE 0" + Environment.NewLine
                     + "       END AS [" + GetCustomFieldResultName(fieldName) + "]";
            }
            else if (this.Connection is SqlCeConnection)
            {
                return "       CASE" + Environment.NewLine
                     + "           WHEN " + GetCustomFieldLikePartForCommonWord(fieldName) + Environment.NewLine
                     + "           THEN 1" + Environment.NewLine
                     + "           ELSE 0" + Environment.NewLine
                     + "       END AS [" + GetCustomFieldResultName(fieldName) + "]";
            }
            return String.Empty;
        }
        public override string GetCustomFieldLikePartForCommonWord(string fieldName)
        {
            if (this.Connection is SqlConnection)
            {
                // fieldName goes between the brackets exactly as given. SQL Server lowercases both
                // the column and @word for a case-insensitive match, while Compact compares them
                // as stored. ESCAPE '\' lets wildcards escaped in the word match literally.
                return "LOWER([current].["+fieldName+"]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\\'";
            }
            else if (this.Connection is SqlCeConnection)
            {
                return "[current].[" + fieldName + "] LIKE '%' + @word + '%' ESCAPE '\\'";
            }
            return String.Empty;
        }

        /// <summary>
        /// Delegates to EscapingSql, passing the current connection along with the words.
        /// </summary>
        public override string EscapeSearchWordsWildcards(string words)
        {
            return EscapingSql.EscapeSearchWordsWildcards(this.Connection, words);
        }
    }
}
