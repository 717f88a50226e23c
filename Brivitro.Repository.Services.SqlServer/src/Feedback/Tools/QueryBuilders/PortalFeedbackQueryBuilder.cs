/*
 * Builds the portal feedback list and count queries from the embedded Feedback.sql script after it
 * passes through BusinessDomainsFilter.AppendBusinessDomainsFilter. The list query appends ORDER
 * BY and OFFSET/FETCH. It then replaces the {@CUSTOM_PARAMETER_FILTERS} token with a WHERE clause
 * built from the text and type filters. The count query gets the same WHERE clause without the
 * type condition, ordering or paging.
 */
using System.Collections.Generic;
using System.Reflection;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Feedback.Tools;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Tools;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools.QueryBuilders;

public class PortalFeedbackQueryBuilder
{
    private readonly string filterParameters = "{@CUSTOM_PARAMETER_FILTERS}";
    
    public string GetQuery(bool hasBusinessDomainsModule, FeedbackOrderByColumnEnum orderBy,
        OffsetLimitFilterParameters<FeedbackFiltersEnum.FeedbackFilters> parameters = null)
    {
        var query = GetPortalFeedbackQuery(hasBusinessDomainsModule) +
            FeedbackQueriesHelper.GetOrderBy(orderBy) +
            FeedbackQueriesHelper.GetPaginationParameters(parameters?.Limit, parameters?.Offset);
        var custom = GetCustomParameters(parameters, true);

        // The token is replaced after ORDER BY and paging are appended, which has no effect on
        // them because those fragments never contain it.
        return query.Replace(filterParameters, custom);
    }
    
    public string GetLinksQuery(IEnumerable<int> feedbackIds)
    {
        // Adds a feedback_id IN list to the shared link query, so ids 2 and 5 give IN (2,5).
        return FeedbackLinkQueryBuilder.GetBaseFeedbackLinkQuery() + 
            $"WHERE [feedback_id] IN (" + FeedbackQueriesHelper.GetIDs(feedbackIds) + ")";
    }

    public string GetCountsQuery(bool hasBusinessDomainsModule, OffsetLimitFilterParameters<FeedbackFiltersEnum.FeedbackFilters> parameters)
    {
        var query = GetPortalFeedbackQuery(hasBusinessDomainsModule);
        var custom = GetCustomParameters(parameters, false);

        return query.Replace(filterParameters, custom);
    }
    
    public static string GetPortalFeedbackQuery(bool hasBusinessDomainsModule)
    {
        var query = SQLFileReader
            .GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.Community.Feedback.sql");
        return BusinessDomainsFilter.AppendBusinessDomainsFilter(query, hasBusinessDomainsModule);
    }

    private string GetCustomParameters(OffsetLimitFilterParameters<FeedbackFiltersEnum.FeedbackFilters> parameters, bool appenTypeFilter)
    {
        // Starting from WHERE 1=1 lets each fragment begin with AND. With no parameters both
        // helpers return empty strings, and the clause matches every row.
        string result  = "WHERE 1=1";
        result += FeedbackQueriesHelper.GetFilterParameter(parameters, "AND", "[feedback].[comment]", "[comments].[comment]", "[comments].[action]");
        if (appenTypeFilter)
        {
            result += FeedbackQueriesHelper.GetTypeFilter(parameters?.Filter?[FeedbackFiltersEnum.FeedbackFilters.Type],
                "[feedback].[type]", "[feedback].[resolved]");
        }
        return result;
    }
}
