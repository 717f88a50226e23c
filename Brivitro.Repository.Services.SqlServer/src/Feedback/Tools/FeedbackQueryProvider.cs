/*
 * Loads the fixed set of feedback SQL scripts embedded in this assembly. GetQueries reads every
 * listed resource through SQLFileReader on each call and returns the texts in list order.
 * ObjectFeedbackQueryBuilder then joins them with UNION ALL.
 */
using System.Collections.Generic;
using System.Reflection;
using Brivitro.Shared.Tools;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools;

public static class FeedbackQueryProvider
{
    /// <summary>
    /// Resource names are resolved against the executing assembly. Because the scripts are combined
    /// by UNION ALL, each must return the same number and order of columns.
    /// </summary>
    private static readonly List<string> queriesList = new()
    {
        "Resources.Community.TablesEntityFeedback.sql",
        "Resources.Community.ColumnFeedback.sql",
        "Resources.Community.TriggerFeedback.sql",
        "Resources.Community.ProceduresEntityFeedback.sql",
        "Resources.Community.DatabaseReportingFeedback.sql",
        "Resources.Community.EntryFeedback.sql",
        "Resources.Community.GlossaryFeedback.sql",
        "Resources.Community.LookupFeedback.sql",
        "Resources.Community.ReportsEntityFeedback.sql",
        "Resources.Community.ReportColumnFeedback.sql",
        "Resources.Community.DomainFeedback.sql",
        "Resources.Community.AreaFeedback.sql",
    };

    public static IEnumerable<string> GetQueries()
    {
        List<string> result = new List<string>();
        foreach (string path in queriesList)
            result.Add(SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), path));
        return result;
    }
}
