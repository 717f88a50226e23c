/*
 * Builds the SAP HANA SQL fragments that the shared data-profiling command builder puts into its
 * queries. These are quoted identifiers, an optional TOP row limit, the LENGTH function and column
 * expressions that shorten long text values. Identifiers are wrapped in double quotes, and any
 * quote inside a name is doubled.
 */
using Sap.Data.Hana;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using System;

namespace Brivitro.DataSources.DbConnection.SapHana.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<HanaConnection>
    {
        public DataProfilingCommandsSet(Brivitro.DataSources.DbConnection.Configuration.ConfigurationDataBase configurationData) : base(configurationData)
        {
        }

        protected override string GetFieldName(string fieldName)
        {
            return "\"" + EscapeIdentifier(fieldName) + "\"";
        }

        /// <summary>
        /// For schema S and object a"b this gives "S"."a""b"; a null or empty schema gives only the
        /// quoted object name.
        /// </summary>
        protected override string GetObjectName(string objectSchema, string objectName)
        {
            if (!string.IsNullOrEmpty(objectSchema))
                return "\"" + EscapeIdentifier(objectSchema) + "\".\"" + EscapeIdentifier(objectName) + "\"";
            else
                return "\"" + EscapeIdentifier(objectName) + "\"";
        }

        /// <param name="maxResults">Maximum of records returned</param>
        protected override string GetMaxResultsQueryPart(int? maxResults)
        {
            // For 100 this gives "TOP 100"; null gives an empty string, so no limit is added.
            if (maxResults != null)
                return $"TOP {maxResults}";
            else
                return "";
        }

        protected override string GetStringFieldName(string fieldName)
        {
            // Keeps the first 250 characters and adds '...' only when the value is longer, so a
            // 300-character value becomes 250 characters plus '...'. The alias keeps the original
            // column name.
            return @"(
                CONCAT(
                " + GetSubstringFunctionName() + @"(" + GetFieldName(fieldName) + @", 1, 250),
                CASE
                    WHEN " + GetLengthFunctionName() + @"(" + GetFieldName(fieldName) + @") > 250
                        THEN '...'
                    ELSE '' 
                END )
                ) as " + GetFieldName(fieldName);
        }

        protected override string GetLengthFunctionName()
        {
            return "LENGTH";
        }

        private static string EscapeIdentifier(string name)
        {
            return name?.Replace("\"", "\"\"");
        }
    }
}
