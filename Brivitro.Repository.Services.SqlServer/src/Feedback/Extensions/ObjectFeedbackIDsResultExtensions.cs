/*
 * Splits feedback-ID query results by type into workflow-history IDs and all other feedback IDs. A
 * null sequence yields an empty list rather than null.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Extensions
{
    public static class ObjectFeedbackIDsResultExtensions
    {
        /// <summary>
        /// Computed once when the class is first used, so both filters compare against the same
        /// string.
        /// </summary>
        private static readonly string workflowHistoryType = FeedbackTypeEnum.TypeToString(FeedbackTypeEnum.FeedbackType.WorkflowHistory);

        /// <summary>
        /// Rows whose Type differs from the workflow-history string, including rows with a null
        /// Type, count as ordinary feedback.
        /// </summary>
        public static List<int> GetFeedbackIds(this IEnumerable<ObjectFeedbackIDsResult> communityIds)
        {
            return communityIds?
                    .Where(cId => cId.Type != workflowHistoryType)
                    .Select(cId => cId.FeedbackId)
                    .ToList() ?? new List<int>();
        }

        public static List<int> GetWorkflowHistoryIds(this IEnumerable<ObjectFeedbackIDsResult> communityIds)
        {
            return communityIds?
                    .Where(cId => cId.Type == workflowHistoryType)
                    .Select(cId => cId.FeedbackId)
                    .ToList() ?? new List<int>();
        }
    }
}
