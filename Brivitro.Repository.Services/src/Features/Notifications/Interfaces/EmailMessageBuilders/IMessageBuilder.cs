/*
 * Declares a fluent email body builder. Default loads a template asynchronously and returns the
 * builder. Each Replace method fills in one part of the message and returns the builder, so calls
 * can be chained. Build takes every input at once and returns the finished string.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces.EmailMessageBuilders;

public interface IMessageBuilder
{
    Task<string> Build(string templatePath, string objectName, string originalFeedback, Brivitro.Repository.EntityFrameworkModel.Models.Feedback feedback, string currentUser);
    Task<IMessageBuilder> Default(string templatePath);
    IMessageBuilder ReplaceObjectName(string objectName);
    IMessageBuilder ReplaceFeedbackData(string originalFeedback, Brivitro.Repository.EntityFrameworkModel.Models.Feedback feedback);
    /// <summary>
    /// Takes a sequence of comments; highlightLastComment defaults to false, so highlighting
    /// happens only when asked for.
    /// </summary>
    IMessageBuilder ReplaceLastComments(IEnumerable<FeedbackComments> lastComments, bool highlightLastComment = false);
    IMessageBuilder ReplaceUserName(string userName);
    IMessageBuilder ReplaceEditedComment(string originalFeedbackComment,FeedbackComments feedbackComments);
    IMessageBuilder ReplaceStars(Brivitro.Repository.EntityFrameworkModel.Models.Feedback feedback);
}
