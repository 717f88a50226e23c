/*
 * Fills placeholder tokens in feedback SQL text by plain string replacement. ReplaceParameters
 * sorts the given object types into table-like, procedure-like and report-like groups using
 * SharedObjectTypeEnum. It then puts each group in place of its token as a comma-separated list of
 * quoted type strings. ReplaceNestedAreaParameters puts a list of area ids in place of its own
 * token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools;

public static class FeedbackQueriesParameterHandler
{
    private const string TABLE_LIKE_TYPES_PARAMETER = "{@CUSTOM_PARAMETER_TABLE_LIKE}";
    private const string PROCEDURE_LIKE_TYPES_PARAMETER = "{@CUSTOM_PARAMETER_PROCEDURE_LIKE}";
    private const string REPORT_LIKE_TYPES_PARAMETER = "{@CUSTOM_PARAMETER_REPORT_LIKE}";
    private const string NESTED_AREA_PARAMETER = "{@NESTED_AREA_PARAMETER}";

    public static string ReplaceParameters(string query, IList<IFeedbackSupport> types)
    {
        // With no type list the query comes back untouched and its tokens stay in place. An empty
        // list instead replaces each token with an empty string.
        if (types == null)
            return query;
        
        // These queries are lazy and only run inside string.Join; two table-like entries whose
        // feedback strings are X and Y give 'X','Y'.
        var tableLike = types
            .Where(x => SharedObjectTypeEnum.IsTableLikeObject(x.ObjectType))
            .Select(x => $"'{x.FeedbackStringObjectType}'");
        var procedureLike = types
            .Where(x => SharedObjectTypeEnum.IsProcedureLikeObject(x.ObjectType))
            .Select(x => $"'{x.FeedbackStringObjectType}'");
        var reportLike = types
            .Where(x => SharedObjectTypeEnum.IsReportLikeObject(x.ObjectType))
            .Select(x => $"'{x.FeedbackStringObjectType}'");

        query = query.Replace(TABLE_LIKE_TYPES_PARAMETER, string.Join(',', tableLike));
        query = query.Replace(PROCEDURE_LIKE_TYPES_PARAMETER, string.Join(',', procedureLike));
        query = query.Replace(REPORT_LIKE_TYPES_PARAMETER, string.Join(',', reportLike));
        return query;
    }

    public static string ReplaceNestedAreaParameters(string query, IEnumerable<int> areaIds)
    {
        // Ids 3 and 7 become 3,7 with no quoting, and an empty sequence gives an empty string.
        return query.Replace(NESTED_AREA_PARAMETER, string.Join(',', areaIds));
    }
}
