/*
 * Saves a new comment on a feedback item for the current user's license, then starts notifications
 * about it. CreateComment validates the input, loads the license and the feedback, maps and saves
 * the comment, and hands feedback, comment and input to SendNotifications. SendNotifications
 * resolves its own DbContext and notification services from a new DI scope. Mentioned users get a
 * ping, and for any action other than Close or Open the feedback's author gets an answer notice.
 * Followers are notified with a text chosen from the action.
 */
using Brivitro.Application.Features.Notifications.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Extensions;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Tools;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Services;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Extensions;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services.Actions;

public class FeedbackCommentCreateService : BaseService, IFeedbackCommentCreateService
{
    private readonly ILicenseService licenseService;
    /// <summary>
    /// Root provider from which SendNotifications creates a scope, so notification work resolves
    /// its own RepositoryDbContext rather than the RepositoryContext used by CreateComment.
    /// </summary>
    private readonly IServiceProvider services;

    public FeedbackCommentCreateService(
        IServiceProvider services,
        RepositoryDbContext repositoryContext,
        ILicenseService licenseService
    )
        : base(repositoryContext)
    {
        this.services = services;
        this.licenseService = licenseService;
    }

    public async Task<FeedbackCommentsDTO> CreateComment(FeedbackCommentCreateDTO input)
    {
        FeedbackDataValidationService.ValidateFeedbackCommentData(input);

        // The license supplies both the LicenseId passed to the mapper and the User navigation set
        // on the comment.
        Licenses user = await licenseService.GetCurrentUserLicenseAsync();

        Repository.EntityFrameworkModel.Models.Feedback feedback = await RepositoryContext
            .Feedback
            .FirstOrDefaultAsync(x => x.FeedbackId == input.FeedbackID);

        var comment = FeedbackCommentMapper.Map(input, user.LicenseId);

        // The action is stored as a string. FeedbackCommentsService.GetComments lists only rows
        // whose stored Action equals "COMMENT", so the action chosen here decides whether the
        // entry appears there.
        comment.Action = ActionTypeEnum.TypeToString(input.Action);
        comment.User = user;
        comment.Comment = input.Comment;
        RepositoryContext.FeedbackComments.Add(comment);

        // Saving comes before notifications, so the comment row is written before any notice about
        // it is sent.
        await RepositoryContext.SaveChangesAsync();
        SendNotifications(feedback, comment, input);
        return comment.SelectDTO();
    }

    /// <summary>
    /// Close maps to CLOSE_COM_ON_WATCH_OBJ and Open to OPEN_COM_ON_WATCH_OBJ. Every other action
    /// falls to ANS_COM_IN_WATCH_OBJ, and SendNotifications uses that value to decide whether the
    /// feedback's author is told.
    /// </summary>
    private NotificationEnum.NotificationTextName SelectNotificationTextName(ActionTypeEnum.ActionType action)
    {
        return action switch
        {
            ActionTypeEnum.ActionType.Close => NotificationEnum.NotificationTextName.CLOSE_COM_ON_WATCH_OBJ,
            ActionTypeEnum.ActionType.Open => NotificationEnum.NotificationTextName.OPEN_COM_ON_WATCH_OBJ,
            _ => NotificationEnum.NotificationTextName.ANS_COM_IN_WATCH_OBJ
        };
    }

    /// <summary>
    /// Runs in a fixed order: mention pings, then the author notice for answers, then follower
    /// notifications. All of them use services from the one scope disposed at the end of the
    /// method.
    /// </summary>
    private async Task SendNotifications(
        Repository.EntityFrameworkModel.Models.Feedback feedback,
        EntityFrameworkModel.Models.FeedbackComments comment,
        FeedbackCommentCreateDTO input
    )
    {
        using IServiceScope scope = services.CreateScope();

        var repositoryContext = scope.ServiceProvider.GetRequiredService<RepositoryDbContext>();
        ICurrentUserService currentUserService = scope.ServiceProvider.GetRequiredService<ICurrentUserService>();
        IWebNotificationService webNotificationService = scope.ServiceProvider.GetRequiredService<IWebNotificationService>();
        IFollowingAddSubcommentActionEmailSenderService emailSenderService =
            scope.ServiceProvider.GetRequiredService<IFollowingAddSubcommentActionEmailSenderService>();

        // Mentions are read from the saved comment text. Text with no tokens yields an empty list,
        // which is still passed on to the web notification service.
        var usersMentioned = CommentSearchingExtension.GetMentionedUsers(comment.Comment);

        await SendMentionUserNotifications(feedback, usersMentioned, webNotificationService, currentUserService);

        var notificationText = SelectNotificationTextName(input.Action);

        // Close and Open actions skip the author notice; only answers reach it.
        if (notificationText == NotificationEnum.NotificationTextName.ANS_COM_IN_WATCH_OBJ)
        {
            await SendNotificationToOriginalCommentAuthor(feedback, webNotificationService, currentUserService);
        }

        // Built by hand from the scoped services. Null is passed as the original text because a
        // new comment has none, while the update path passes the text from before the edit.
        var followingService = new FollowingNotificationService(repositoryContext, currentUserService, emailSenderService, webNotificationService);
        await followingService.SendNotification(
            currentUserService.Login,
            null,
            feedback.FeedbackId,
            FeedbackFollowingActionMapper.GetSubcommentAddAction(FeedbackTypeEnum.StringToType(feedback.Type)),
            notificationText
        );
    }

    /// <summary>
    /// Sends one PING_IN_COM request covering every mentioned id. The ObjectId and ObjectType come
    /// from the feedback's first link, so feedback without links pings nobody.
    /// </summary>
    private static async Task SendMentionUserNotifications(
        Repository.EntityFrameworkModel.Models.Feedback feedback,
        List<int> usersMentioned,
        IWebNotificationService webNotificationService,
        ICurrentUserService currentUserService
    )
    {
        // The null-conditional covers a null FeedbackLinks collection as well as an empty one, and
        // either case skips the send.
        var feedbackLink = feedback.FeedbackLinks?.FirstOrDefault();

        if (feedbackLink != null)
        {
            await webNotificationService.SendNotificationsAsync(
                currentUserService.Id,
                usersMentioned,
                NotificationEnum.NotificationTextName.PING_IN_COM,
                 feedbackLink.ObjectId,
                feedbackLink.ObjectType
            );
        }
    }

    /// <summary>
    /// Notifies the feedback's author that someone answered. The send is skipped when the feedback
    /// has no author, when the author is the one commenting, when the feedback has no link, or when
    /// the author's preferences turn down ANS_YOUR_COM.
    /// </summary>
    private static async Task SendNotificationToOriginalCommentAuthor(
        Repository.EntityFrameworkModel.Models.Feedback feedback,
        IWebNotificationService webNotificationService,
        ICurrentUserService currentUserService
    )
    {
        bool feedbackAuthorExist = feedback.UserId.HasValue;
        // The && short-circuit keeps UserId.Value from being read when UserId is null.
        bool isFeedbackAuthorCommenting = feedbackAuthorExist && feedback.UserId.Value == currentUserService.Id;

        if (!feedbackAuthorExist || isFeedbackAuthorCommenting)
        {
            return;
        }

        var feedbackLink = feedback.FeedbackLinks?.FirstOrDefault();

        if (feedbackLink != null)
        {
            // The preference check takes the same notification type that is sent below, so the
            // author's setting for ANS_YOUR_COM gates this notice.
            bool userWantsNotifications = await webNotificationService.CheckIfUserWantNotificationByType(
                feedback.UserId.Value,
                NotificationEnum.NotificationTextName.ANS_YOUR_COM
            );
            if (!userWantsNotifications)
            {
                return;
            }

            await webNotificationService.SendNotificationAsync(
                currentUserService.Id,
                feedback.UserId.Value,
                NotificationEnum.NotificationTextName.ANS_YOUR_COM,
                feedbackLink.ObjectId,
                feedbackLink.ObjectType
            );
        }
    }
}
