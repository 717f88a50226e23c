/*
 * Builds the email body for a sub-comment added to a rating, inserting the recent comments along
 * with the feedback data, object name, user name and stars.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Notifications.Services.MessageBuilders;
using Feedback = Brivitro.Repository.EntityFrameworkModel.Models.Feedback;

public class RatingSubcommentAddedNotificationBuilder : BaseEmailNotificationBuilder
{
    /// <summary>
    /// Supplied at construction and passed to ReplaceLastComments with its flag set to true.
    /// </summary>
    private readonly IEnumerable<FeedbackComments> lastComments;

    public RatingSubcommentAddedNotificationBuilder(IEnumerable<FeedbackComments> lastComments)
    {
        this.lastComments = lastComments;
    }

    /// <summary>
    /// The result is the inherited body field after all replacements, not the chain's return value.
    /// </summary>
    public override async Task<string> Build(string template, string objectName, string originalFeedback, Feedback feedback, string userName)
    {
        (await Default(template))
            .ReplaceFeedbackData(originalFeedback, feedback)
            .ReplaceObjectName(objectName)
            .ReplaceLastComments(lastComments, true)
            .ReplaceUserName(userName)
            .ReplaceStars(feedback);

        return body;
    }
}
