/*
 * Narrows a query of feedback links by the text and type values in the filter parameters, adding
 * one Where clause per filter that applies. Text matches the feedback's own comment or its
 * follow-up comments. The type value selects all, open, or one exact type.
 */
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services
{
    public class BaseCollectionFeedbackService : BaseService
    {
        /// <summary>
        /// These type values are never compared with Feedback.Type itself.
        /// </summary>
        private const string ALL = "ALL";
        private const string OPEN = "OPEN";

        public BaseCollectionFeedbackService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
        }

        /// <summary>
        /// Every step only composes the query, so nothing runs until the caller enumerates it. With
        /// null parameters each condition is false and the query returns unchanged.
        /// </summary>
        public IQueryable<FeedbackLinks> ApplyFilters(OffsetLimitFilterParameters<FeedbackFiltersEnum.FeedbackFilters> parameters, IQueryable<FeedbackLinks> feedbackQuery)
        {
            if (!string.IsNullOrEmpty(parameters?.Filter[FeedbackFiltersEnum.FeedbackFilters.Text]))
            {
                // Follow-up comments count only when their Action is "COMMENT".
                feedbackQuery = feedbackQuery.Where(x =>
                    x.Feedback.Comment.Contains(parameters.Filter[FeedbackFiltersEnum.FeedbackFilters.Text]) ||
                    x.Feedback.FeedbackComments.Any(y =>
                        y.Comment.Contains(parameters.Filter[FeedbackFiltersEnum.FeedbackFilters.Text]) &&
                        y.Action.Equals("COMMENT")));
            }

            if (!string.IsNullOrEmpty(parameters?.Filter[FeedbackFiltersEnum.FeedbackFilters.Type])
                && !parameters.Filter[FeedbackFiltersEnum.FeedbackFilters.Type].Equals(ALL)
                && !parameters.Filter[FeedbackFiltersEnum.FeedbackFilters.Type].Equals(OPEN))
            {
                feedbackQuery = feedbackQuery.Where(x => x.Feedback.Type.Equals(parameters.Filter[FeedbackFiltersEnum.FeedbackFilters.Type]));
            }

            if (!string.IsNullOrEmpty(parameters?.Filter[FeedbackFiltersEnum.FeedbackFilters.Type])
                && parameters.Filter[FeedbackFiltersEnum.FeedbackFilters.Type].Equals(OPEN))
            {
                // Here OPEN means unresolved feedback of type WARNING or COMMENT.
                feedbackQuery = feedbackQuery.Where(x =>
                    x.Feedback.Resolved == false &&
                    (x.Feedback.Type.Equals("WARNING") ||
                     x.Feedback.Type.Equals("COMMENT"))
                );
            }

            // For "COMMENT" this adds to the exact type match above. The result is COMMENT
            // feedback whose Resolved value is not null.
            if (parameters?.Filter[FeedbackFiltersEnum.FeedbackFilters.Type]
                .Equals("COMMENT") ?? false)
            {
                feedbackQuery = feedbackQuery.Where(x => x.Feedback.Resolved != null);
            }

            return feedbackQuery;
        }
    }
}
