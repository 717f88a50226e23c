/*
 * Tells whether a stored type string names a type with open or closed status, which holds only for
 * warnings and comments; unknown or lower-case strings throw.
 */
using Brivitro.Repository.Services.Features.Feedback.Enums;

namespace Brivitro.Repository.Services.Features.Feedback.Tools;
public static class FeedbackStatusService
{
    public static bool HasStatus(string feedbackType)
    {
        var enumFeedbackType = FeedbackTypeEnum.StringToType(feedbackType);
        return enumFeedbackType == FeedbackTypeEnum.FeedbackType.Warning ||
               enumFeedbackType == FeedbackTypeEnum.FeedbackType.Comment;
    }
}
