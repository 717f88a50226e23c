/*
 * Nests a one-value enum of comment filters that holds only Text as 0.
 */
namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Enums;

public static class FeedbackCommentsEnum
{
    public enum FeedbackCommentFilters
    {
        Text = 0,
    }
}
