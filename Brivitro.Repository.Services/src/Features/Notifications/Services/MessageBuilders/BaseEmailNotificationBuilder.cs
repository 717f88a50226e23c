/*
 * Fills an email template by plain string replacement on the mutable body field. Default loads the
 * template, and each Replace method rewrites body and returns the same instance, so calls can be
 * chained. Build runs Default and then fills the feedback data, object name and user name.
 * User-supplied text is HTML-encoded, while dates are inserted through ToString. Because the
 * result lives in an instance field, one instance can build only one message at a time. A Replace
 * call made before Default works on an empty string.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.EmailMessageBuilders;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Notifications.Services.MessageBuilders;

public class BaseEmailNotificationBuilder : IMessageBuilder
{
    protected string body = string.Empty;

    /// <summary>
    /// The return values in the chain are discarded. The chain calls through IMessageBuilder on
    /// this same object, so subclass overrides still apply, and the finished text is read from
    /// body.
    /// </summary>
    public virtual async Task<string> Build(string template, string objectName, string originalFeedback, EntityFrameworkModel.Models.Feedback feedback, string userName)
    {
      (await Default(template))
        .ReplaceFeedbackData(originalFeedback, feedback)
        .ReplaceObjectName(objectName)
        .ReplaceUserName(userName);

      return body;
    }

    public virtual Task<IMessageBuilder> Default(string template)
    {
      body = template;

      return Task.FromResult((IMessageBuilder)this);
    }

    public virtual IMessageBuilder ReplaceFeedbackData(string originalFeedback, EntityFrameworkModel.Models.Feedback feedback)
    {
      // Dates are written with the current culture's default format. A null login or comment
      // encodes to null, and Replace then removes the placeholder.
      body = body.Replace("{Date}", feedback.CreationDate.ToString());
      body = body.Replace("{CreatedBy}", WebUtility.HtmlEncode(feedback.User?.Login));
      // ReplaceEditedComment also fills {OriginalComment}, and whichever method runs first
      // consumes the placeholder.
      body = body.Replace("{OriginalComment}", WebUtility.HtmlEncode(originalFeedback));
      body = body.Replace("{Comment}", WebUtility.HtmlEncode(feedback.Comment));

      return this;
    }

    /// <summary>
    /// Renders at most three comments. A null sequence just removes the placeholder. With more than
    /// three, an ellipsis paragraph comes first. The first three in the given order are sorted by
    /// CreationDate ascending, and the latest gets the new-item class. For example, if five
    /// comments arrive newest first, the three newest appear oldest first with the newest
    /// highlighted. The sequence must be null or non-empty, because Last throws
    /// InvalidOperationException on an empty one.
    /// </summary>
    public IMessageBuilder ReplaceLastComments(IEnumerable<FeedbackComments> lastComments, bool highlightLastComment = false)
    {
      var builder = new StringBuilder();

      if (lastComments == null)
      {
        body = body.Replace("{LastComments}", string.Empty);
        return this;
      }

      if (lastComments != null && lastComments.Count() > 3)
      {
        builder.AppendLine($"<p class=\"feedback-comment\">...</p>");
      }

      var comments = lastComments?.Take(3).OrderBy(x => x.CreationDate);
      var lastCommentInHistory = comments?.Last();

      foreach (var item in comments)
      {
        var newItemClass = item.Equals(lastCommentInHistory) ? "new-item" : "";
        builder.AppendLine($"<p class=\"feedback-comment {newItemClass}\">");
        // Each comment needs a non-null User, because Login is read without a null check.
        builder.AppendLine($"<b class=\"feedback-author\">{WebUtility.HtmlEncode(item.User.Login)}</b> <span class=\"feedback-date\">{item.CreationDate}</span><br>");
        builder.AppendLine($"<span class=\"feedback-content\">{WebUtility.HtmlEncode(item.Comment)}</span>");
        builder.AppendLine($"</p>");
      }

      body =  body.Replace("{LastComments}", builder.ToString());

      return this;
    }

    public IMessageBuilder ReplaceObjectName(string objectName)
    {
      body = body.Replace("{ObjectName}", WebUtility.HtmlEncode(objectName));

      return this;
    }

    public IMessageBuilder ReplaceUserName(string userName)
    {
      body = body.Replace("{User}", WebUtility.HtmlEncode(userName));

      return this;
    }

    /// <summary>
    /// Fills the placeholders for an edited subcomment. editedComment must be non-null, since its
    /// creation and modification dates are read directly.
    /// </summary>
    public IMessageBuilder ReplaceEditedComment(string originalFeedbackComment, FeedbackComments editedComment)
    {
      body = body.Replace("{CommentUser}", WebUtility.HtmlEncode(editedComment?.User?.Login));
      body = body.Replace("{CommentDate}", editedComment.CreationDate.ToString());
      body = body.Replace("{OriginalComment}", WebUtility.HtmlEncode(originalFeedbackComment));
      body = body.Replace("{EditedCommentDate}", editedComment.LastModificationDate.ToString());
      body = body.Replace("{EditedComment}", WebUtility.HtmlEncode(editedComment?.Comment));

      return this;
    }

    public IMessageBuilder ReplaceStars(EntityFrameworkModel.Models.Feedback feedback)
    {
      // Repeats the star character Rating times: a rating of 3 gives "★★★", and a null rating
      // gives an empty string.
      body = body.Replace("{Stars}", string.Concat(Enumerable.Repeat("★", (int)feedback.Rating.GetValueOrDefault())));

      return this;
    }
}
