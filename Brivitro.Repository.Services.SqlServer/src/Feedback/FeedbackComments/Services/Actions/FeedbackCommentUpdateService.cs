/*
 * Edits a comment's text and notifies the item's followers of the change. UpdateFeedbackComment
 * validates the input, loads the comment with its Feedback and User, and copies the old text. It
 * then stores the new text and modification time, saves, and starts SendNotification.
 * SendNotification builds an edit-specific email sender from a new DI scope, giving it both the
 * old text and the edited comment. It passes that sender, with the scoped DbContext and web
 * notification service, to FollowingNotificationService.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Features.Notifications.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Extensions;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Extensions;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.SqlServer.Features.Following.Factories;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services.Actions;

public class FeedbackCommentUpdateService : BaseService, IFeedbackCommentUpdateService
{
    private readonly IServiceProvider services;
    /// <summary>
    /// Typed for the edit email sender class; it is not used here and is only handed to the sender
    /// built in SendNotification.
    /// </summary>
    private readonly ILogger<FollowingEditSubcommentActionEmailSenderService> actionLogger;

    public FeedbackCommentUpdateService(
        IServiceProvider services,
        RepositoryDbContext repositoryContext,
        ILogger<FollowingEditSubcommentActionEmailSenderService> actionLogger
    )
        : base(repositoryContext)
    {
        this.services = services;
        this.actionLogger = actionLogger;
    }

    public async Task<FeedbackCommentsDTO> UpdateFeedbackComment(FeedbackCommentUpdateDTO updateModel)
    {
        FeedbackDataValidationService.ValidateFeedbackCommentData(updateModel);

        // Feedback is included because SendNotification reads feedbackComment.Feedback.Type to
        // pick the follower action.
        EntityFrameworkModel.Models.FeedbackComments? feedbackComment = await RepositoryContext
            .FeedbackComments
            .Include(x => x.Feedback)
            .Include(x => x.User)
            .FirstOrDefaultAsync(x => x.CommentId == updateModel.CommentId);

        if (feedbackComment is null)
        {
            // A missing id throws before any change, so nothing is saved or sent.
            throw new ObjectNotFoundException(
                $"Comment with specified ID {updateModel.CommentId} does not exist."
            );
        }

        // The copy is taken before the text is overwritten on the next line. A null original comes
        // out as an empty string, because StringBuilder treats a null start value as empty.
        var originalFeedbackComment = new StringBuilder(feedbackComment.Comment)?.ToString();
        feedbackComment.Comment = updateModel.Comment;
        feedbackComment.LastModificationDate = DateTime.Now;

        await RepositoryContext.SaveChangesAsync();
        SendNotification(originalFeedbackComment, feedbackComment, updateModel.FeedbackID);

        return feedbackComment.SelectDTO();
    }

    /// <summary>
    /// Followers are looked up by the feedback id passed in from the request, while the follower
    /// action comes from the loaded comment's Feedback.Type.
    /// </summary>
    private async Task SendNotification(
        string originalFeedbackComment,
        EntityFrameworkModel.Models.FeedbackComments feedbackComment,
        int feedbackId
    )
    {
        using IServiceScope scope = services.CreateScope();

        var repositoryContext = scope.ServiceProvider.GetRequiredService<RepositoryDbContext>();
        ICurrentUserService currentUserService = scope.ServiceProvider.GetRequiredService<ICurrentUserService>();
        IWebNotificationService webNotificationService = scope.ServiceProvider.GetRequiredService<IWebNotificationService>();
        IEmailSender emailSender = scope.ServiceProvider.GetRequiredService<IEmailSender>();
        IEmailSettingsService feedbackEmailSettingsService = scope.ServiceProvider.GetRequiredService<IEmailSettingsService>();
        FollowingNameableObjectServiceFactory followingNameableObjectService = scope.ServiceProvider.GetRequiredService<FollowingNameableObjectServiceFactory>();
        FollowingUsersServiceFactory followingUserService = scope.ServiceProvider.GetRequiredService<FollowingUsersServiceFactory>();
        FollowingObjectPermissionServiceFactory objectPermissionFactory =
            scope.ServiceProvider.GetRequiredService<FollowingObjectPermissionServiceFactory>();

        // Created per call rather than resolved, because it needs this call's old text and comment
        // alongside the scoped services.
        var emailSenderService = new FollowingEditSubcommentActionEmailSenderService(
            originalFeedbackComment,
            feedbackComment,
            emailSender,
            currentUserService,
            followingNameableObjectService,
            objectPermissionFactory,
            followingUserService,
            repositoryContext,
            feedbackEmailSettingsService,
            actionLogger
        );
        var followingService = new FollowingNotificationService(repositoryContext, currentUserService, emailSenderService, webNotificationService);
        // The original text goes in the second argument, where CreateComment passes null, so this
        // path can report what changed.
        await followingService.SendNotification(
            currentUserService.Login,
            originalFeedbackComment,
            feedbackId,
            FeedbackFollowingActionMapper.GetSubcommentEditAction(FeedbackTypeEnum.StringToType(feedbackComment.Feedback.Type)),
            NotificationEnum.NotificationTextName.EDIT_COM_ON_WATCH_OBJ
        );
    }
}
