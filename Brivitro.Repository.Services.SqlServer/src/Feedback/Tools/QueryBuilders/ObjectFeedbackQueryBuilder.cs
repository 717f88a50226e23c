/*
 * Builds one query that stacks every feedback script from FeedbackQueryProvider with UNION ALL
 * inside a derived table. It keeps only the rows whose feedback_id is in the given list, so ids 4
 * and 9 give IN (4,9).
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools.QueryBuilders;

public class ObjectFeedbackQueryBuilder
{
    private static readonly string unionAll = System.Environment.NewLine + "UNION ALL" + System.Environment.NewLine;

    public static string GetQuery(IEnumerable<int> feedbackIds)
    {
        var query = $@"
            SELECT * FROM (
                {string.Join(unionAll, FeedbackQueryProvider.GetQueries())}
            ) AS results
            WHERE [feedback_id] IN ({FeedbackQueriesHelper.GetIDs(feedbackIds)})";
        return query;
    }
}
