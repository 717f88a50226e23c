/*
 * Sends email notifications about an action on a followed object. SendNotifications collects the
 * recipient addresses first and stops with an info log when there are none. Only then does it
 * resolve the object's display name, the comments for the message body, the message builder and
 * the SMTP settings, and it sends one message per address with the current user's login as sender.
 * Recipient and name lookups go through per-type factories, and the two protected virtual hooks
 * let subclasses supply comments and a different builder.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.EmailMessageBuilders;
using Brivitro.Repository.Services.SqlServer.Features.Following.Factories;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Brivitro.Repository.Services.Features.Notifications.Services
{
    public class EmailNotificationSenderService : BaseService, IEmailNotificationService
    {
        private readonly IEmailSender emailSender;
        private readonly ICurrentUserService currentUserService;
        private readonly FollowingNameableObjectServiceFactory followingNameableObjectServiceFactory;
        private readonly FollowingObjectPermissionServiceFactory followingObjectPermissionServiceFactory;
        private readonly FollowingUsersServiceFactory followingUsersServiceFactory;
        private readonly IEmailSettingsService emailSettingsService;
        private readonly ILogger<EmailNotificationSenderService> logger;

        public EmailNotificationSenderService(IEmailSender emailSender,
            ICurrentUserService currentUserService,
            FollowingNameableObjectServiceFactory followingNameableObjectServiceFactory,
            FollowingObjectPermissionServiceFactory followingObjectPermissionServiceFactory,
            FollowingUsersServiceFactory followingUsersServiceFactory,
            RepositoryDbContext repositoryDbContext,
            IEmailSettingsService emailSettingsService,
            ILogger<EmailNotificationSenderService> logger) : base(repositoryDbContext)
        {
            this.emailSender = emailSender;
            this.currentUserService = currentUserService;
            this.followingNameableObjectServiceFactory = followingNameableObjectServiceFactory;
            this.followingObjectPermissionServiceFactory = followingObjectPermissionServiceFactory;
            this.followingUsersServiceFactory = followingUsersServiceFactory;
            this.emailSettingsService = emailSettingsService;
            this.logger = logger;
        }

        public async Task SendNotifications(int feedbackId,
            FollowingAction followingAction,
            int followedObjectId,
            FollowingObjectType followedObjectType,
            string originalFeedback,
            EntityFrameworkModel.Models.Feedback feedback)
        {
            // Resolved first so that the name, comment and settings lookups are skipped when
            // nobody is to be notified.
            var emails = await GetUsers(followedObjectType, followedObjectId);

            if (!emails.Any())
            {
                logger.LogInformation("No emails to send notifications to (action: {@action}, id: {id}, object type: {@object_type}).",
                    followingAction, followedObjectId, followedObjectType);
                return;
            }

            var documentationObjectName = await GetObjectName(followedObjectType, followedObjectId);

            var lastComments = await GetLastComments(feedbackId, followingAction);

            var bodyBuilder = GetMessageBuilder(followingAction, lastComments);

            // Fetched once and reused for every recipient.
            var smtpSettings = await emailSettingsService.GetEmailSettings();

            foreach (var email in emails)
            {
                // Subject and body are computed per recipient from the same inputs, and each send
                // is awaited before the next one starts.
                await emailSender.Send(
                    email,
                    EmailContentService.GetSubject(followingAction, documentationObjectName, feedback),
                    await bodyBuilder.Build(
                        EmailContentService.GetTemplate(followingAction),
                        documentationObjectName,
                        originalFeedback,
                        feedback,
                        currentUserService.Login),
                    this.currentUserService.Login,
                    smtpSettings);
            }
        }
        /// <summary>
        /// The base version passes the optional comments on and leaves the original and edited
        /// comment empty; overriding it changes the body for every recipient.
        /// </summary>
        protected virtual IMessageBuilder GetMessageBuilder(FollowingAction followingAction, List<FeedbackComments>? lastComments)
        {
            return EmailContentService.GetMessageBuilder(followingAction, lastComments, originalFeedbackComment: null, editedComment: null);
        }

        /// <summary>
        /// The base version has no comments, so the builder gets null; an override that loads
        /// comments receives the feedback id as objectId.
        /// </summary>
        protected virtual Task<List<FeedbackComments>?> GetLastComments(int objectId, FollowingAction followingAction)
        {
            return Task.FromResult<List<FeedbackComments>?>(null);
        }
        /// <summary>
        /// Picks the name service for the object type and asks it for the display name, passing the
        /// type's string form as well.
        /// </summary>
        private async Task<string?> GetObjectName(FollowingObjectType followingObjectType,
            int followedObjectId)
        {
            return await followingNameableObjectServiceFactory
                .Get(followingObjectType)
                .GetDisplayName(followedObjectId, FollowingObjectTypeEnum.TypeToString(followingObjectType));
        }

        /// <summary>
        /// Recipients are the overlap of users permitted on the object and its followers, minus the
        /// acting user, keeping only licenses with a non-empty email.
        /// </summary>
        private async Task<IEnumerable<string>> GetUsers(FollowingObjectType followedObjectType,
            int followedObjectId)
        {
            var permittedUsers = await followingObjectPermissionServiceFactory
                .Get(followedObjectType)
                .GetPermittedUsersAsync(followedObjectId);

            var usersUsersGroupIds = await followingUsersServiceFactory
                .Get(followedObjectType)
                .GetUserIds(followedObjectType, [followedObjectId]);
            // Excludes the acting user so they are not notified of their own action.
            var usersToFetch = usersUsersGroupIds.Where(id => id != this.currentUserService.Id);

            // Both id collections are used in Contains inside the query, so EF Core sends them to
            // the database as value lists; for example, followers {3, 5, 8} and permitted {5, 8,
            // 9} with current user 8 leave only license 5.
            var users = await RepositoryContext.Licenses
                .Where(x => usersToFetch.Contains(x.LicenseId) && permittedUsers.Contains(x.LicenseId) && !string.IsNullOrEmpty(x.Email))
                .Select(x => x.Email!)
                .ToListAsync();

            return users;
        }
    }
}
