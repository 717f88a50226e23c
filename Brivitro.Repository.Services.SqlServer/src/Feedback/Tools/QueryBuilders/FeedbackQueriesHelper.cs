/*
 * Produces SQL fragments that the feedback query builders add to script text. These are text and
 * comment search conditions, type conditions, ORDER BY and OFFSET/FETCH clauses, and comma-joined
 * id lists. The user's filter and type values stay out of the text. The fragments refer instead to
 * the @filter and @type parameters that FeedbackParametersHelper binds.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools.QueryBuilders;

public static class FeedbackQueriesHelper
{
    private const string LAST_ACTIVITY_DATE = "last_activity_date";
    private const string CREATION_DATE = "creation_date";
    public const string FILTER_PARAMETER_NAME = "@filter";
    public const string TYPE_PARAMETER_NAME = "@type";

    public static string GetFilterParameter(OffsetLimitFilterParameters<FeedbackFiltersEnum.FeedbackFilters> parameters,
        string sqlKeyWord, string feedbackFieldName, string feedbackCommentFieldName, string actionField)
    {
        if (parameters?.Filter == null)
            return string.Empty;
        
        string? filter = parameters?.Filter?[FeedbackFiltersEnum.FeedbackFilters.Text];
        if (String.IsNullOrEmpty(filter))
            return string.Empty;
        return
            $"{Environment.NewLine} {sqlKeyWord} ({feedbackFieldName} LIKE '%'+{FILTER_PARAMETER_NAME}+'%' ESCAPE '\\'  {GetCommentFilter(filter, feedbackCommentFieldName, actionField, "OR")})";
    }
    
    public static string GetCommentFilter(string filter, string columnName, string actionField, string logicalOperator = null)
    {
        if (String.IsNullOrEmpty(filter))
            return string.Empty;
        return $" {logicalOperator} ({actionField} = 'COMMENT' AND {columnName} LIKE '%'+{FILTER_PARAMETER_NAME}+'%' ESCAPE '\\')";
    }

    public static string GetTypeFilter(string type, string fieldName, string resolvedFieldName)
    {
        string result = string.Empty;
        // ALL and OPEN are matched in any case. An empty type or ALL adds no condition, and OPEN
        // selects unresolved warnings and comments. Any other value compares the field with @type.
        if (!String.IsNullOrEmpty(type) && !type.ToUpper().Equals("ALL") && !type.ToUpper().Equals("OPEN"))
        {
            result += Environment.NewLine;
            result += $" AND {fieldName} = {TYPE_PARAMETER_NAME}";
            // This check is case-sensitive, unlike the ones above. Only exactly COMMENT adds the
            // resolved 0-or-1 condition; lower-case comment gets the @type test alone.
            if (type?.Equals("COMMENT") == true)
            {
                result += $" AND ({resolvedFieldName} = 0 OR {resolvedFieldName} = 1)"; 
            }
        }
        else if (type?.ToUpper().Equals("OPEN") == true)
        {
            result += Environment.NewLine;
            result += $" AND ({fieldName} = 'WARNING' OR {fieldName} = 'COMMENT') AND {resolvedFieldName} = 0";
        }
        return result;
    }
    
    public static string GetOrderBy(string columnName)
    {
        return $"{Environment.NewLine} ORDER BY {columnName} DESC";
    }
    public static string GetOrderBy(FeedbackOrderByColumnEnum orderBy)
    {
        return orderBy switch
        {
            FeedbackOrderByColumnEnum.CreationDate => GetOrderBy(CREATION_DATE),
            FeedbackOrderByColumnEnum.LastActivityDate => GetOrderBy(LAST_ACTIVITY_DATE),
            _ => throw new NotSupportedException()
        };
    }
    public static string GetIDs(IEnumerable<int> ids)
        => String.Join(',', ids);
    /// <summary>
    /// T-SQL requires OFFSET whenever FETCH is used, so a missing offset becomes 0. Limit 20 with
    /// offset 40 gives OFFSET 40 ROWS FETCH NEXT 20 ROWS ONLY. A null limit returns every row from
    /// the offset on.
    /// </summary>
    public static string GetPaginationParameters(int? limit, int? offset)
    {
        string result = Environment.NewLine;

        result += offset != null ? $" OFFSET {offset} ROWS" : " OFFSET 0 ROWS";
        if (limit != null)
        {
            result += $" FETCH NEXT {limit} ROWS ONLY";
        }

        return result;
    }
}
