/*
 * Fills the comment-action placeholders of an email body, then hands the remaining feedback
 * replacements to the base builder.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.EmailMessageBuilders;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Notifications.Services.MessageBuilders;
using Feedback = Brivitro.Repository.EntityFrameworkModel.Models.Feedback;

public class CommentModifyActionNotificationBuilder : BaseEmailNotificationBuilder
{
    private readonly FollowingAction followingAction;

    public CommentModifyActionNotificationBuilder(FollowingAction followingAction)
    {
        this.followingAction = followingAction;
    }

    public override IMessageBuilder ReplaceFeedbackData(string originalFeedback, Feedback feedback)
    {
        // The action reads "added" for an add-comment action and "edited" for any other action.
        body = body.Replace("{Action}", FeedbackFollowingActionMapper.IsAddCommentAction(followingAction) ? "added" : "edited");
        // The display name is lowercased; a null name makes string.Replace remove the
        // {FeedbackType} token.
        body = body.Replace("{FeedbackType}", FeedbackTypeEnum.TypeToDisplayName(FeedbackTypeEnum.StringToType(feedback.Type))?.ToLower());

        return base.ReplaceFeedbackData(originalFeedback, feedback);
    }
}
