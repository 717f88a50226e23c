/*
 * Builds the body for an edited sub-comment on a rating, using the parent's sequence with stars
 * added at the end. ReplaceFeedbackData here is the parent's override, so only the date, creator,
 * original comment and comment come from the feedback.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Notifications.Services.MessageBuilders;
using Feedback = Brivitro.Repository.EntityFrameworkModel.Models.Feedback;

public class RatingSubcommentEditedNotificationBuilder : SubCommentEditedNotificationBuilder
{
    /// <summary>
    /// The parent's fields are private, so this class keeps its own copies for
    /// ReplaceEditedComment.
    /// </summary>
    private readonly string originalComment;
    private readonly FeedbackComments editedComment;

    public RatingSubcommentEditedNotificationBuilder(string originalComment, FeedbackComments editedComment) : base(originalComment, editedComment)
    {
        this.originalComment = originalComment;
        this.editedComment = editedComment;
    }
    public override async Task<string> Build(string template, string objectName, string originalFeedback, Feedback feedback, string userName)
    {
        (await Default(template))
            .ReplaceFeedbackData(originalFeedback, feedback)
            .ReplaceObjectName(objectName)
            .ReplaceUserName(userName)
            .ReplaceEditedComment(originalComment, editedComment)
            .ReplaceStars(feedback);

        return body;
    }
}
