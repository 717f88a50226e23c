/*
 * Supplies the email sender used when a subcomment is edited. It keeps the comment text from
 * before the edit and the edited comment entity, both given at construction. It overrides only the
 * choice of message builder, so that both versions reach EmailContentService together with the
 * action and the recent comments. Fetching and sending come from the base class.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.EmailMessageBuilders;
using Brivitro.Repository.Services.Features.Notifications.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Following.Factories;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;
using Brivitro.Shared.Enums;
using Microsoft.Extensions.Logging;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services;

public class FollowingEditSubcommentActionEmailSenderService : EmailNotificationSenderService, IFollowingEditSubcommentActionEmailSenderService
{
    /// <summary>
    /// The comment entity after the edit, paired with originalFeedbackComment so the email can show
    /// both states.
    /// </summary>
    private readonly FeedbackComments editedComment;
    private readonly string originalFeedbackComment;

    /// <summary>
    /// Each instance carries the before and after state of one edit. The remaining arguments are
    /// forwarded unchanged to the base class.
    /// </summary>
    public FollowingEditSubcommentActionEmailSenderService(string originalFeedbackComment, FeedbackComments editedComment, IEmailSender emailSender, ICurrentUserService currentUserService, FollowingNameableObjectServiceFactory followingNameableObjectServiceFactory, FollowingObjectPermissionServiceFactory followingObjectPermissionServiceFactory, FollowingUsersServiceFactory followingUsersServiceFactory, RepositoryDbContext repositoryDbContext, IEmailSettingsService emailSettingsService, ILogger<FollowingEditSubcommentActionEmailSenderService> logger) : base(emailSender, currentUserService, followingNameableObjectServiceFactory, followingObjectPermissionServiceFactory, followingUsersServiceFactory, repositoryDbContext, emailSettingsService, logger)
    {
        this.editedComment = editedComment;
        this.originalFeedbackComment = originalFeedbackComment;
    }

    /// <summary>
    /// Forwards followingAction and lastComments unchanged and adds the stored original text and
    /// edited comment, which the base builder choice would not see.
    /// </summary>
    protected override IMessageBuilder GetMessageBuilder(FollowingAction followingAction, List<FeedbackComments> lastComments)
    {
        return EmailContentService.GetMessageBuilder(followingAction, lastComments, originalFeedbackComment, editedComment);
    }
}
