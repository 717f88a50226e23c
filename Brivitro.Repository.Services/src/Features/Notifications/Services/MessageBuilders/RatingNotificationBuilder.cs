/*
 * Builds a rating email body: Default loads the template, then feedback data, object name, user
 * name and stars are replaced in turn. The chain's return values are discarded, and the result is
 * read from the inherited body field that the chain changed.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Notifications.Services.MessageBuilders;
using Feedback = Brivitro.Repository.EntityFrameworkModel.Models.Feedback;

public class RatingNotificationBuilder : BaseEmailNotificationBuilder
{
    public override async Task<string> Build(string template, string objectName, string originalFeedback, Feedback feedback, string userName)
    {
        (await Default(template))
            .ReplaceFeedbackData(originalFeedback, feedback)
            .ReplaceObjectName(objectName)
            .ReplaceUserName(userName)
            .ReplaceStars(feedback);

        return body;
    }
}
