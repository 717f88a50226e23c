/*
 * Produces the stored text for a comment action: plain comments keep the user's text, while open
 * and close actions get a generated sentence naming the user's login.
 */
using System;
using Brivitro.Repository.Services.Features.Feedback.Enums;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Tools;
public class FeedbackInformationComment
{
    public static string GetComment(string comment, ActionTypeEnum.ActionType action, FeedbackTypeEnum.FeedbackType type, string login)
    {
        if (action == ActionTypeEnum.ActionType.Comment)
        {
            return comment;
        }
        else
        {
            // Any action other than Open counts as closing; e.g. login "u1", Close and Warning
            // give "u1 closed this warning".
            var actionVerb = action == ActionTypeEnum.ActionType.Open ? "opened" : "closed";
            return $"{login} {actionVerb} this {FeedbackTypeEnum.TypeToDisplayName(type).ToLower()}";
        }
    }
}
