/*
 * Builds the body for an edited sub-comment. After Default loads the template, the feedback
 * fields, object name, user name and the original and edited comments are replaced in that order.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.EmailMessageBuilders;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Notifications.Services.MessageBuilders;
using Feedback = Brivitro.Repository.EntityFrameworkModel.Models.Feedback;

public class SubCommentEditedNotificationBuilder : BaseEmailNotificationBuilder
{
    private readonly string originalComment;
    private readonly FeedbackComments editedComment;

    public SubCommentEditedNotificationBuilder(string originalComment, FeedbackComments editedComment)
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
            .ReplaceEditedComment(originalComment, editedComment);

        return body;
    }

    /// <summary>
    /// Does not call the base version, so only these four tokens are filled from the feedback; it
    /// returns this so the chain continues on the same builder.
    /// </summary>
    public override IMessageBuilder ReplaceFeedbackData(string originalFeedback, Feedback feedback)
    {
        // ToString uses the current culture, so the date format follows the server's settings.
        body = body.Replace("{Date}", feedback.CreationDate.ToString());
        // A null User makes the {CreatedBy} token disappear.
        body = body.Replace("{CreatedBy}", feedback.User?.Login);
        body = body.Replace("{OriginalComment}", originalComment);
        body = body.Replace("{Comment}", feedback.Comment);

        return this;
    }
}
