using System;
using System.Data.Common;
using System.Text.RegularExpressions;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Redshift
{
    /// <summary>
    /// Holds one load script together with the source location and the target schema and table
    /// parsed from it.
    /// </summary>
    public class RedshiftCopyObject
    {
        public string Location { get; private set; }
        public string Schema { get; private set; }
        public string Table { get; private set; }
        public string Script { get; private set; }
        public string ExternalId { get; private set; }
        public RedshiftCopyObject(DbDataReader data)
        {
            Location = GetLocation(data);
            (Schema, Table) = GetSchemaAndTable(data);
            Script = data.Field<string>("script");
            ExternalId = data.Field<string>("external_id");
        }

        /// <summary>
        /// The table follows the first COPY keyword that is outside comments and quotes. For "COPY
        /// a.b.c FROM ..." this gives ("b", "c"); for "COPY t FROM ..." it gives ("", "t").
        /// </summary>
        private Tuple<string, string> GetSchemaAndTable(DbDataReader data)
        {
            string script = data.Field<string>("script");
            // Literal backslash-n sequences stored in the script text are turned into spaces, so
            // they split tokens as real whitespace does.
            script = script.Replace("\\n", " ");
            var regex = new Regex(Data.Redshift.RedshiftIndexFinder.RegexPreparationProperlySurrounded("COPY"), RegexOptions.IgnoreCase);
            // When no COPY is found, the index is -1 and the substring then starts at 0, i.e. the
            // whole script.
            int indexOfCopyKeyword = Data.Redshift.RedshiftIndexFinder.FindUncommentedAndUnquotedRegexIndex(script, regex).Item2;
            string[] tableAndSchema = Data.Redshift.RedshiftIndexFinder.GetValueAfterKeyWord(script[(indexOfCopyKeyword + 1)..].Trim()).Split('.');
            return Tuple.Create(tableAndSchema.Length >= 2 ? tableAndSchema[^2] : string.Empty, tableAndSchema[^1]);
        }
        /// <summary>
        /// The location is the first token after an uncommented, unquoted FROM, with the
        /// surrounding single quotes removed.
        /// </summary>
        private string GetLocation(DbDataReader data)
        {
            string script = data.Field<string>("script");
            script = script.Replace("\\n", " ");
            var regex = new Regex(Data.Redshift.RedshiftIndexFinder.RegexPreparationProperlySurrounded("FROM"), RegexOptions.IgnoreCase);
            int indexOfFromKeyword = Data.Redshift.RedshiftIndexFinder.FindUncommentedAndUnquotedRegexIndex(script, regex).Item2;
            return Data.Redshift.RedshiftIndexFinder.GetValueAfterKeyWord(script[(indexOfFromKeyword + 1)..].Trim()).Trim('\'');
        }
    }
}
