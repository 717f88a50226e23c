/*
 * Fills the resolved-state and feedback-type placeholders with lowercased text, then lets the base
 * builder replace the remaining feedback data.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.EmailMessageBuilders;

namespace Brivitro.Repository.Services.Features.Notifications.Services.MessageBuilders
{
    using Feedback = Brivitro.Repository.EntityFrameworkModel.Models.Feedback;
    public class ModifiedResolvedStateNotificationBuilder : BaseEmailNotificationBuilder
    {
        public override IMessageBuilder ReplaceFeedbackData(string originalFeedback, Feedback feedback) {
            // A null resolved-state name removes the {ResolvedAction} token, since string.Replace
            // treats a null replacement as empty.
            body = body.Replace("{ResolvedAction}", FeedbackTypeEnum.ResolvedState(feedback.Resolved)?.ToLower());
            body = body.Replace("{FeedbackType}", FeedbackTypeEnum.TypeToDisplayName(FeedbackTypeEnum.StringToType(feedback.Type))?.ToLower());
            return base.ReplaceFeedbackData(originalFeedback, feedback);
        }
    }
}
