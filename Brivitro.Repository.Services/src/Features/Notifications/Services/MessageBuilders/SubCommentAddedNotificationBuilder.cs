/*
 * Builds a subcomment-added email by loading the template through Default, then running the base
 * builder's chained replace steps, with the latest comments added before the user name.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Notifications.Services.MessageBuilders;
using Feedback = Brivitro.Repository.EntityFrameworkModel.Models.Feedback;

/// <summary>
/// Builds a notification for a newly added subcomment, showing the latest comments.
/// </summary>
public class SubCommentAddedNotificationBuilder : BaseEmailNotificationBuilder
{
    /// <summary>
    /// Kept as given at construction and only passed on to ReplaceLastComments during Build.
    /// </summary>
    private readonly IEnumerable<FeedbackComments> lastComments;

    public SubCommentAddedNotificationBuilder(IEnumerable<FeedbackComments> lastComments)
    {
        this.lastComments = lastComments;
    }

    /// <summary>
    /// Same steps as the rating subcomment-added builder, but without the star rating.
    /// </summary>
    public override async Task<string> Build(string template, string objectName, string originalFeedback, Feedback feedback, string userName)
    {
        (await Default(template))
            .ReplaceFeedbackData(originalFeedback, feedback)
            .ReplaceObjectName(objectName)
            .ReplaceLastComments(lastComments, true)
            .ReplaceUserName(userName);

        // The result is the body field that the chain filled, not the chain's return value.
        return body;
    }
}
