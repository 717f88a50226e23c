/*
 * Checks, with no database, two mappings: from feedback type to FollowingAction, and from action
 * to mail template and message builder in EmailContentService. A warning reply gets its template
 * inside a layout whose placeholders are filled. Stopped shares the resolved-state mail and
 * builder. A feedback type with no mapping yields NoAction, which both lookups reject with
 * different exceptions.
 */
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Notifications.Services;
using Brivitro.Repository.Services.Features.Notifications.Services.MessageBuilders;
using Brivitro.Shared.Enums;
using Xunit;

namespace Brivitro.Repository.Services.Tests;

public class FollowingEmailContentTests
{
    [Fact]
    public void A_reply_to_a_warning_gets_its_template_inside_the_layout()
    {
        FollowingAction action = FeedbackFollowingActionMapper.GetSubcommentAddAction(FeedbackTypeEnum.FeedbackType.Warning);

        string mail = EmailContentService.GetTemplate(action);

        Assert.Equal(FollowingAction.SubcommentWarningAdd, action);
        Assert.True(FeedbackFollowingActionMapper.IsAddSubcommentAction(action));
        Assert.Contains("replied to a warning to <b>{ObjectName}</b>", mail);
        // The layout's year placeholder is filled with the current year, and neither {Content} nor
        // {Year} is left in the text.
        Assert.Contains(DateTime.Now.Year.ToString(), mail);
        Assert.DoesNotContain("{Content}", mail);
        Assert.DoesNotContain("{Year}", mail);
    }

    [Fact]
    public void Resolving_feedback_uses_the_resolved_state_mail()
    {
        // The feedback update service sends FollowingAction.Stopped when a comment is resolved or reopened.
        Assert.Equal(EmailContentService.GetTemplate(FollowingAction.ModifyResolved), EmailContentService.GetTemplate(FollowingAction.Stopped));
        // The builder for Stopped is chosen by the action alone: an empty comment list and null
        // for the other arguments are enough to get it.
        Assert.IsType<ModifiedResolvedStateNotificationBuilder>(
            EmailContentService.GetMessageBuilder(FollowingAction.Stopped, Enumerable.Empty<Brivitro.Repository.EntityFrameworkModel.Models.FeedbackComments>(), null, null));
    }

    [Fact]
    public void Feedback_of_another_type_maps_to_no_action_which_has_no_mail()
    {
        FollowingAction action = FeedbackFollowingActionMapper.GetObjectCommentAddAction(FeedbackTypeEnum.FeedbackType.WorkflowHistory);

        Assert.Equal(FollowingAction.NoAction, action);
        Assert.False(FeedbackFollowingActionMapper.IsAddCommentAction(action));
        // NoAction has neither a mail nor a builder: GetTemplate throws NotImplementedException,
        // and GetMessageBuilder throws NotSupportedException.
        Assert.Throws<NotImplementedException>(() => EmailContentService.GetTemplate(action));
        Assert.Throws<NotSupportedException>(() => EmailContentService.GetMessageBuilder(action, null, null, null));
    }
}
