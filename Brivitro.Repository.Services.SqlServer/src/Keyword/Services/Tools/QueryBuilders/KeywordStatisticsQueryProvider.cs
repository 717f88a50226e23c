/*
 * Returns the keyword statistics SQL texts by reading named resources from this assembly through
 * SQLFileReader.
 */
namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Services.Tools.QueryBuilders;

using Brivitro.Shared.Tools;
using System.Reflection;

public static class KeywordStatisticsQueryProvider
{
    private const string GET_RELOAD_INFO_QUERY_PATH = "Resources.Keywords.Statistics.GetReloadInfo.sql";
    private const string GET_STATISTICS_QUERY_PATH = "Resources.Keywords.Statistics.GetStatistics.sql";

    public static string GetReloadInfo()
    {
        // GetExecutingAssembly is the assembly holding this class, so the SQL files must be
        // embedded there under these relative resource paths.
        return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_RELOAD_INFO_QUERY_PATH);
    }

    public static string GetStatistics()
    {
        return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_STATISTICS_QUERY_PATH);
    }
}
