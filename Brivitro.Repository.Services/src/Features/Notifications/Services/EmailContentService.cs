/*
 * Builds the three parts of a notification email for a FollowingAction. GetTemplate reads a shared
 * layout and a per-action content template, both embedded in this assembly, and places the content
 * inside the layout. GetSubject writes the subject line, and GetMessageBuilder picks the builder
 * that fills the template's remaining placeholders. All three switch on the same enum, so a new
 * action needs an entry in each. An action with no entry makes GetTemplate throw
 * NotImplementedException and GetMessageBuilder throw NotSupportedException. GetSubject instead
 * falls back to "New activity".
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.EmailMessageBuilders;
using Brivitro.Repository.Services.Features.Notifications.Services.MessageBuilders;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Brivitro.Repository.Services.Features.Notifications.Services;

public static class EmailContentService
{
    /// <summary>
    /// Maps each action to the path of an embedded template resource. Some actions share a
    /// template: comment and warning adds use one file, and comment and warning edits use another.
    /// NoAction has no entry.
    /// </summary>
    private static readonly Dictionary<FollowingAction, string> templates = new()
    {
        [FollowingAction.ObjectCommentAdd] = "Features.Notifications.EmailTemplates.ObjectCommentActionTemplate.html",
        [FollowingAction.ObjectWarningAdd] = "Features.Notifications.EmailTemplates.ObjectCommentActionTemplate.html",
        [FollowingAction.ObjectWarningEdit] = "Features.Notifications.EmailTemplates.ObjectCommentActionEditTemplate.html",
        [FollowingAction.ObjectCommentEdit] = "Features.Notifications.EmailTemplates.ObjectCommentActionEditTemplate.html",
        [FollowingAction.ObjectRatingAdd] = "Features.Notifications.EmailTemplates.ObjectRatingAddTemplate.html",
        [FollowingAction.SubcommentCommentAdd] = "Features.Notifications.EmailTemplates.CommentSubcommentAddTemplate.html",
        [FollowingAction.SubcommentRatingAdd] = "Features.Notifications.EmailTemplates.RatingSubcommentAddTemplate.html",
        [FollowingAction.SubcommentWarningAdd] = "Features.Notifications.EmailTemplates.WarningSubcommentAddTemplate.html",
        [FollowingAction.ModifyResolved] = "Features.Notifications.EmailTemplates.ModifyResolvedTemplate.html",
        [FollowingAction.SubcommentCommentEdit] = "Features.Notifications.EmailTemplates.CommentSubcommentEditTemplate.html",
        [FollowingAction.SubcommentWarningEdit] = "Features.Notifications.EmailTemplates.WarningSubcommentEditTemplate.html",
        [FollowingAction.SubcommentRatingEdit] = "Features.Notifications.EmailTemplates.RatingSubcommentEditTemplate.html",
        [FollowingAction.ObjectRatingEdit] = "Features.Notifications.EmailTemplates.ObjectRatingEditTemplate.html",
    };

    public static string GetTemplate(FollowingAction action)
    {
        // Unmapped actions such as NoAction throw here instead of returning an empty or partial
        // template.
        if (!templates.ContainsKey(action))
        {
            throw new NotImplementedException();
        }

        // The layout is read again on every call. {Year} comes from the local clock and
        // {AssetsUrl} is a fixed base address. These replacements run before {Content} is
        // inserted, so the same placeholders inside a content template are left untouched.
        var layout = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Features.Notifications.EmailTemplates._Layout.html")
            .Replace("{Year}", DateTime.Now.Year.ToString())
            .Replace("{AssetsUrl}", "https://assets.example/assets/");

        var contentTemplate = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), templates[action]);

        // The returned HTML still contains placeholders such as {ObjectName}, {Comment} or
        // {LastComments}, which the message builders replace.
        return layout.Replace("{Content}", contentTemplate);
    }

    /// <summary>
    /// feedback is read only for the rating-add and resolved-state subjects. For a rating add,
    /// Rating is cast to int to count the star characters: a rating of 4 gives four stars and a
    /// null rating gives none. The resolved-state subject joins the resolved text with the
    /// lower-cased display name of the feedback type.
    /// </summary>
    public static string GetSubject(FollowingAction followingAction, string objectName, EntityFrameworkModel.Models.Feedback feedback)
    {
        return followingAction switch
        {
            FollowingAction.ObjectRatingAdd => $"New {new string('⭐', (int)feedback.Rating.GetValueOrDefault())} rating to {objectName}",
            FollowingAction.ObjectCommentAdd or FollowingAction.SubcommentCommentAdd => $"New comment to {objectName}",
            FollowingAction.ObjectWarningAdd => $"New warning to {objectName}",
            FollowingAction.SubcommentRatingAdd => $"New comment to rating of {objectName}",
            FollowingAction.SubcommentWarningAdd => $"New comment to warning to {objectName}",
            FollowingAction.ModifyResolved => $"{FeedbackTypeEnum.ResolvedState(feedback.Resolved)} {FeedbackTypeEnum.TypeToDisplayName(FeedbackTypeEnum.StringToType(feedback.Type))?.ToLower()} to {objectName}",
            FollowingAction.SubcommentCommentEdit => $"Edited comment to {objectName}",
            FollowingAction.SubcommentWarningEdit => $"Edited comment to warning to {objectName}",
            FollowingAction.SubcommentRatingEdit => $"Edited comment to rating of {objectName}",
            FollowingAction.ObjectRatingEdit => $"Edited rating of {objectName}",
            FollowingAction.ObjectCommentEdit => $"Edited comment to {objectName}",
            FollowingAction.ObjectWarningEdit => $"Edited warning to {objectName}",
            _ => "New activity",
        };
    }

    /// <summary>
    /// Each builder gets only the arguments it uses. lastComments goes to the subcomment-add
    /// builders, and the original text and edited comment go to the subcomment-edit builders. The
    /// object comment builder receives the action because it serves comment and warning adds and
    /// edits.
    /// </summary>
    public static IMessageBuilder GetMessageBuilder(
        FollowingAction followingAction,
        IEnumerable<FeedbackComments> lastComments,
        string originalFeedbackComment,
        FeedbackComments editedComment
      )
    {
        return followingAction switch
        {
            FollowingAction.ObjectCommentAdd or FollowingAction.ObjectWarningAdd 
                or FollowingAction.ObjectCommentEdit or FollowingAction.ObjectWarningEdit => new CommentModifyActionNotificationBuilder(followingAction),
            FollowingAction.ObjectRatingAdd or FollowingAction.ObjectRatingEdit => new RatingNotificationBuilder(),
            FollowingAction.ModifyResolved => new ModifiedResolvedStateNotificationBuilder(),
            FollowingAction.SubcommentCommentAdd 
                or FollowingAction.SubcommentWarningAdd => new SubCommentAddedNotificationBuilder(lastComments),
            FollowingAction.SubcommentRatingAdd => new RatingSubcommentAddedNotificationBuilder(lastComments),
            FollowingAction.SubcommentCommentEdit or 
                FollowingAction.SubcommentWarningEdit => new SubCommentEditedNotificationBuilder(originalFeedbackComment, editedComment),
            FollowingAction.SubcommentRatingEdit => new RatingSubcommentEditedNotificationBuilder(originalFeedbackComment, editedComment),
            _ => throw new NotSupportedException(),
        };
    }
}
