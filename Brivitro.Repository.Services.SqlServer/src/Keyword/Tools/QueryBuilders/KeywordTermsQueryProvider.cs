/*
 * Returns the embedded keyword-terms SQL script as raw text without substitution.
 */
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools;
using System.Reflection;

namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Tools.QueryBuilders
{
    public static class KeywordTermsQueryProvider
    {
        public static string GetKeywordTerms()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.Keywords.Terms.GetKeywordTerms.sql");
        }
    }
}
