/*
 * Returns the raw SQL text of two embedded keyword-processing scripts, one that generates keyword
 * data and one that clears it. No placeholders are substituted.
 */
using Brivitro.Shared.Tools;
using System.Reflection;

namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Tools.QueryBuilders
{
    public static class KeywordProcessingQueryProviders
    {
        private const string GET_KEYWORDS_GENERATE_DATA_PATH = "Resources.Keywords.Processing.KeywordsGenerateData.sql";
        private const string GET_KEYWORDS_CLEAR_PATH = "Resources.Keywords.Processing.KeywordsClear.sql";

        /// <summary>
        /// Both methods load the resource from the assembly running this code, so the resource must
        /// be embedded in this assembly.
        /// </summary>
        public static string GetKeywordsGenerateData()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_KEYWORDS_GENERATE_DATA_PATH);
        }

        public static string GetKeywordsClear()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_KEYWORDS_CLEAR_PATH);
        }
    }
}
