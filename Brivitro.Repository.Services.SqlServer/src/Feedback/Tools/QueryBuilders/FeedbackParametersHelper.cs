/*
 * Builds the SqlParameter arrays bound to the feedback queries. Only values that are present
 * become parameters, which matches the optional clauses the query builders add. The text filter
 * goes through EscapingSql.Escape before it is bound as @filter. FeedbackQueriesHelper uses
 * @filter in LIKE patterns with ESCAPE '\'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Tools;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools.QueryBuilders;

public static class FeedbackParametersHelper
{
    public static SqlParameter[] GetParameters(OffsetLimitFilterParameters<FeedbackFiltersEnum.FeedbackFilters> parameters, int? objectId, string objectClass = null, int? userId = null)
    {
        // Each parameter is added only when its value is non-null or non-empty. A call with just
        // an object id therefore returns @object_id alone.
        List<SqlParameter> sqlParameters = new();
        if (userId != null)
            sqlParameters.Add(new SqlParameter("@user_id", userId));
        if (objectId != null)
            sqlParameters.Add(new SqlParameter("@object_id", objectId));

        // A null parameters object or a null Filter makes this lookup yield null, which skips the
        // parameter.
        string? filter = parameters?.Filter?[FeedbackFiltersEnum.FeedbackFilters.Text];
        if (!String.IsNullOrEmpty(filter))
            sqlParameters.Add(GetFilterParameter(filter));
        if (!String.IsNullOrEmpty(objectClass))
            sqlParameters.Add(new SqlParameter("@object_type", objectClass));
        string? type = parameters?.Filter?[FeedbackFiltersEnum.FeedbackFilters.Type];
        if (!String.IsNullOrEmpty(type))
            sqlParameters.Add(new SqlParameter("@type", type));
        return sqlParameters.ToArray();
    }
    
    public static SqlParameter[] GetCommentsParameters(int commentsCountLimit, string filter)
    {
        // The comments limit is always bound, while the filter is added only when it is non-empty.
        var sqlParameters = new List<SqlParameter>()
        {
            new("comments_limit", commentsCountLimit)
        };
        if (!String.IsNullOrEmpty(filter))
            sqlParameters.Add(GetFilterParameter(filter));
        return sqlParameters.ToArray();
    }
    
    public static SqlParameter GetFilterParameter(string filter)
    {
        filter = EscapingSql.Escape(filter);
        return new SqlParameter("@filter", filter);
    }
}
