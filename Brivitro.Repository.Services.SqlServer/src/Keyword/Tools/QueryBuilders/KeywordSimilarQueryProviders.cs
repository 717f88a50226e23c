/*
 * Returns embedded SQL scripts for top-similar-keyword queries as raw text, with no placeholder
 * substitution.
 */
using Brivitro.Shared.Tools;
using System.Reflection;

namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Tools.QueryBuilders
{
    public class KeywordSimilarQueryProviders
    {
        /// <summary>
        /// The two methods differ only in which embedded resource they load.
        /// </summary>
        public static string GetTopSimilarKeywordsForUserWithoutDocumentationViewRepo()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.Keywords.Similar.GetTopSimilarKeywordsForUserWithoutDocumentationViewRepo.sql");
        }

        public static string GetTopSimilarKeywordsForUserWithDocumentationViewRepo()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.Keywords.Similar.GetTopSimilarKeywordsForUserWithDocumentationViewRepo.sql");
        }
    }
}
