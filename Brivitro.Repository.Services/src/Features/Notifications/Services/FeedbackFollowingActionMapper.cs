/*
 * Turns a feedback type into the FollowingAction for four events: adding or editing a subcomment,
 * and adding or editing object-level feedback. It also sorts actions into add and edit groups.
 * Each mapper returns NoAction for any type other than Comment, Rating or Warning.
 * EmailContentService.GetTemplate and GetMessageBuilder reject NoAction with exceptions, so it
 * must be filtered out before an email is built.
 */
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Notifications.Services;

public static class FeedbackFollowingActionMapper
{
    /// <summary>
    /// Example: Rating maps to SubcommentRatingAdd, and an unlisted type maps to NoAction.
    /// </summary>
    public static FollowingAction GetSubcommentAddAction(FeedbackTypeEnum.FeedbackType feedbackType)
    {
        return feedbackType switch
        {
            FeedbackTypeEnum.FeedbackType.Comment => FollowingAction.SubcommentCommentAdd,
            FeedbackTypeEnum.FeedbackType.Rating => FollowingAction.SubcommentRatingAdd,
            FeedbackTypeEnum.FeedbackType.Warning => FollowingAction.SubcommentWarningAdd,
            _ => FollowingAction.NoAction,
        };
    }

    public static FollowingAction GetSubcommentEditAction(FeedbackTypeEnum.FeedbackType feedbackType)
    {
        return feedbackType switch
        {
            FeedbackTypeEnum.FeedbackType.Comment => FollowingAction.SubcommentCommentEdit,
            FeedbackTypeEnum.FeedbackType.Rating => FollowingAction.SubcommentRatingEdit,
            FeedbackTypeEnum.FeedbackType.Warning => FollowingAction.SubcommentWarningEdit,
            _ => FollowingAction.NoAction,
        };
    }

    /// <summary>
    /// Despite its name, this covers all three feedback types: Rating maps to ObjectRatingAdd and
    /// Warning to ObjectWarningAdd.
    /// </summary>
    public static FollowingAction GetObjectCommentAddAction(FeedbackTypeEnum.FeedbackType feedbackType)
    {
        return feedbackType switch
        {
            FeedbackTypeEnum.FeedbackType.Comment => FollowingAction.ObjectCommentAdd,
            FeedbackTypeEnum.FeedbackType.Rating => FollowingAction.ObjectRatingAdd,
            FeedbackTypeEnum.FeedbackType.Warning => FollowingAction.ObjectWarningAdd,
            _ => FollowingAction.NoAction,
        };
    }

    public static FollowingAction GetObjectCommentEditAction(FeedbackTypeEnum.FeedbackType feedbackType)
    {
        return feedbackType switch
        {
            FeedbackTypeEnum.FeedbackType.Comment => FollowingAction.ObjectCommentEdit,
            FeedbackTypeEnum.FeedbackType.Rating => FollowingAction.ObjectRatingEdit,
            FeedbackTypeEnum.FeedbackType.Warning => FollowingAction.ObjectWarningEdit,
            _ => FollowingAction.NoAction,
        };
    }

    /// <summary>
    /// True only for object-level adds. Subcomment adds, all edits, ModifyResolved and NoAction
    /// give false.
    /// </summary>
    public static bool IsAddCommentAction(FollowingAction followingAction)
    {
        return followingAction is FollowingAction.ObjectCommentAdd or FollowingAction.ObjectRatingAdd or FollowingAction.ObjectWarningAdd;
    }

    /// <summary>
    /// ModifyResolved and NoAction are false in each of these three predicates.
    /// </summary>
    public static bool IsEditSubcommentAction(FollowingAction followingAction)
    {
        return followingAction is FollowingAction.SubcommentCommentEdit or FollowingAction.SubcommentRatingEdit or FollowingAction.SubcommentWarningEdit;
    }

    public static bool IsAddSubcommentAction(FollowingAction followingAction)
    {
        return followingAction is FollowingAction.SubcommentCommentAdd or FollowingAction.SubcommentRatingAdd or FollowingAction.SubcommentWarningAdd;
    }
}
