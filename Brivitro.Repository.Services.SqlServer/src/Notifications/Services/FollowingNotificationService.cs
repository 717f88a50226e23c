/*
 * Sends web and email notifications when feedback attached to a followed object changes.
 * SendNotification loads the feedback with its links and user and stops when there is no link. It
 * takes the followed object's type and id from the first link, notifies web followers other than
 * the acting user, and then passes the feedback to the email notification service. The web step is
 * awaited before email sending starts.
 */
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Application.Features.Notifications.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services;
using Feedback = Brivitro.Repository.EntityFrameworkModel.Models.Feedback;

public class FollowingNotificationService : BaseService, INotificationService
{
    private readonly IEmailNotificationService emailNotificationService;
    private readonly IWebNotificationService webNotificationService;
    private readonly ICurrentUserService currentUserService;

    public FollowingNotificationService(RepositoryDbContext repositoryDbContext, ICurrentUserService currentUserService, IEmailNotificationService emailNotificationService, IWebNotificationService webNotificationService) : base(repositoryDbContext)
    {
        this.currentUserService = currentUserService;
        this.emailNotificationService = emailNotificationService;
        this.webNotificationService = webNotificationService;
    }

    public async Task SendNotification(string currentUserLogin, string originalFeedback, int feedbackId, FollowingAction followingAction, NotificationEnum.NotificationTextName notificationTextName)
    {
        Feedback? feedback = await GetFeedbackWithLinks(feedbackId);

        // Only the first link is used. feedbackLink is null when the feedback is missing or has no
        // links.
        FeedbackLinks? feedbackLink = feedback?.FeedbackLinks?.FirstOrDefault();
        if (feedbackLink == null) // if there is no link that means this is a feedback (comment) and it shouldn't have notifications
        {
            return;
        }

        // After the early return, feedbackLink is non-null, so the null branches in GetObjectType
        // and GetObjectId are not taken from here. The id comes from the link's ObjectId, not from
        // feedbackId.
        FollowingObjectTypeEnum.FollowingObjectType followedObjectType = GetObjectType(feedbackLink);

        int followedObjectId = GetObjectId(feedback, feedbackLink);

        await SendWebNotifications(notificationTextName, followedObjectId, followedObjectType);

        await emailNotificationService.SendNotifications(feedbackId, followingAction, followedObjectId, followedObjectType, originalFeedback, feedback);
    }

    private async Task SendWebNotifications(NotificationEnum.NotificationTextName notificationTextName, int followedObjectId, FollowingObjectTypeEnum.FollowingObjectType followingObjectType)
    {
        string objectType = FollowingObjectTypeEnum.TypeToString(followingObjectType);
        // Followers are fetched by the type's string name, and the current user is removed so the
        // actor is not notified. For example, followers [3, 7, 9] with current user 7 give
        // recipients [3, 9].
        int[] recipients = (await webNotificationService.GetFollowers(objectType, followedObjectId))
            .Where(x => x != currentUserService.Id)
            .ToArray();

        await webNotificationService.SendNotificationsAsync(currentUserService.Id, recipients, notificationTextName, followedObjectId, objectType);
    }

    private async Task<Feedback?> GetFeedbackWithLinks(int objectId)
    {
        // User is loaded along with the links, so the feedback handed to the email service carries
        // its author.
        return await RepositoryContext.Feedback
            .Include(x => x.FeedbackLinks)
            .Include(x => x.User)
            .FirstOrDefaultAsync(x => x.FeedbackId == objectId);
    }

    private int GetObjectId(Feedback? feedback, FeedbackLinks? feedbackLink)
    {
        if (feedbackLink == null)
        {
            return feedback!.FeedbackId;
        }

        return feedbackLink.ObjectId;
    }

    /// <summary>
    /// Returns Unknown without a link and otherwise parses the link's stored type string.
    /// </summary>
    private FollowingObjectTypeEnum.FollowingObjectType GetObjectType(FeedbackLinks? feedbackLink)
    {
        if (feedbackLink == null)
        {
            return FollowingObjectTypeEnum.FollowingObjectType.Unknown;
        }

        return FollowingObjectTypeEnum.StringToType(feedbackLink.ObjectType);
    }
}
