/*
 * Sends per-user notifications over SignalR after removing recipients who opted out.
 * SendNotificationsAsync loads the users who disabled the notification's group once, then calls
 * SendNotificationAsync for each remaining recipient. That method skips self-notifications,
 * unrecognised or non-notifiable object types and per-user disabled texts. It then stores the
 * notification through the command service, reloads it as a DTO and pushes it as a one-element
 * array to the hub method "Notify". SendAllNewNonApiNotifications pushes batches grouped by user,
 * newest first, and TryGetValidObjectTypeName normalises object type strings for both sending and
 * follower lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;
using Brivitro.Api.Extensions;
using Brivitro.Api.Hubs;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Notifications.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Notifications.DTO;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.Commands;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.Features.Notifications.Services
{
    public class WebNotificationSenderService : BaseService, IWebNotificationService
    {
        /// <summary>
        /// Used only to push notification DTOs to clients through SendToUserAsync.
        /// </summary>
        readonly IHubContext<NotificationHub> hubContext;
        readonly INotificationsDbProvider notificationsDbProvider;
        readonly INotificationTextService notificationTextService;
        readonly INotificationsSettingsReadService notificationsSettingsReadService;
        readonly INotificationsCommandService notificationsCommandService;

        /// <summary>
        /// The database context goes to BaseService and comes back as RepositoryContext, which the
        /// two opt-out queries below read directly.
        /// </summary>
        public WebNotificationSenderService(IHubContext<NotificationHub> hubContext, RepositoryDbContext repositoryDbContext, INotificationsDbProvider notificationsDbProvider,
        INotificationTextService notificationTextService, INotificationsSettingsReadService notificationsSettingsReadService,
        INotificationsCommandService notificationsCommandService)
        : base(repositoryDbContext)
        {
            this.hubContext = hubContext;
            this.notificationsDbProvider = notificationsDbProvider;
            this.notificationTextService = notificationTextService;
            this.notificationsSettingsReadService = notificationsSettingsReadService;
            this.notificationsCommandService = notificationsCommandService;
        }

        public async Task SendNotificationsAsync(int? initiatorUserId, IList<int> notifiedUserIds,
            NotificationEnum.NotificationTextName notificationTextName, int? objectId,
            string objectType)
        {
            // Fetched once for the whole batch, so each recipient does not run its own join. A
            // user id listed twice in notifiedUserIds is processed twice.
            var usersDoNotWantNotification =
                await GetUsersWhoDoNotWantNotificationByType(notificationTextName);

            foreach (var item in notifiedUserIds)
            {
                // List.Contains scans linearly, so the cost grows with the size of both lists.
                if (!usersDoNotWantNotification.Contains(item))
                {
                    await SendNotificationAsync(initiatorUserId, item, notificationTextName, objectId, objectType);
                }
            }
        }

        public async Task SendNotificationAsync(int? initiatorUserId, int notifiedUserId,
             NotificationEnum.NotificationTextName notificationTextName, int? objectId,
             string objectType)
        {
            // Compares a nullable int with an int, so a null initiator never matches and always
            // passes this check; initiator 5 notifying user 5 returns here.
            if (initiatorUserId == notifiedUserId)
            {
                return;
            }

            // Invalid or non-notifiable types are rejected before any database write happens.
            if (!TryGetValidObjectTypeName(objectType, out string validObjectType))
            {
                return;
            }

            // A direct call to this method checks only the per-text setting; the group-level
            // opt-out filter runs only in SendNotificationsAsync.
            int notificationTextId = await notificationTextService.GetNotificationTextId(notificationTextName);

            bool isDisabled = await notificationsSettingsReadService.CheckIfNotificationIsDisabled(
                notifiedUserId, notificationTextId);

            if (isDisabled)
            {
                return;
            }

            // Stores the normalised type string rather than the raw input; a null result ends the
            // send without pushing anything.
            var notification = await notificationsCommandService
                .AddOrUpdateNotification(initiatorUserId, notifiedUserId, notificationTextId, objectId, validObjectType);

            if (notification is null)
            {
                return;
            }

            // When no DTO comes back for this recipient, nothing is pushed.
            var notificationDto = await notificationsDbProvider
                .GetNotShownNotification(notification.NotificationId, notifiedUserId);

            if (notificationDto is null)
            {
                return;
            }

            // Wraps the single DTO in an array so clients receive the same payload shape as from
            // the batch method.
            await hubContext.SendToUserAsync(notifiedUserId, "Notify", new[] { notificationDto });
        }

        /// <summary>
        /// timeInterval is passed unchanged to the provider, which decides its meaning.
        /// </summary>
        public async Task SendAllNewNonApiNotifications(int timeInterval)
        {
            var notificationsGrouped =
                await notificationsDbProvider.GetAllNewNonApiNotificationsFromCurrentInterval(timeInterval);

            foreach (var notificationGrouped in notificationsGrouped)
            {
                // Each user gets one "Notify" call with all of their items, newest first; an empty
                // group is still sent, as an empty array.
                var notificationDtosOnlyPremiumFeature = notificationGrouped.Value
                    .OrderByDescending(x => x.Time).ToArray();
                
                await hubContext.SendToUserAsync(notificationGrouped.Key,
                    "Notify", notificationDtosOnlyPremiumFeature);
            }
        }

        public async Task<List<int>> GetFollowers(string objectType, int followingObjectId)
        {
            // Unknown or non-notifiable types yield an empty list instead of a query.
            if (!TryGetValidObjectTypeName(objectType, out string validObjectType))
            {
                return new List<int>();
            }

            // Turns the normalised string back into the enum for the provider.
            return await notificationsDbProvider
                .GetFollowers(FollowingObjectTypeEnum.StringToType(validObjectType), followingObjectId);
        }

        /// <summary>
        /// Joins each user's disabled group with the notification texts in that group and keeps the
        /// rows whose text name matches, returning the ids of users who opted out of that text.
        /// </summary>
        public async Task<List<int>> GetUsersWhoDoNotWantNotificationByType(NotificationEnum.NotificationTextName notificationTextName)
        {
            var usersDoNotWantNotification = await RepositoryContext
                        .UserNotificationsConfigurations
                        .Join(RepositoryContext.NotificationTexts, cfg => cfg.DisabledNotificationGroup, nt => nt.NotificationGroup, (cfg, nt) => new
                        {
                            cfg.UserId,
                            nt.NotificationTextName
                        })
                        .Where(w => w.NotificationTextName == NotificationEnum.TypeToString(notificationTextName))
                        .Select(n => n.UserId).ToListAsync();

            return usersDoNotWantNotification;
        }

        /// <summary>
        /// Runs the same join restricted to one user and returns true when no matching row exists,
        /// meaning the user has not disabled the group containing this text.
        /// </summary>
        public async Task<bool> CheckIfUserWantNotificationByType(int assignedUserId, NotificationEnum.NotificationTextName notificationTextName)
        {
            bool usersDoNotWantNotification =
                        await RepositoryContext
                        .UserNotificationsConfigurations
                        .Join(RepositoryContext.NotificationTexts, cfg => cfg.DisabledNotificationGroup, nt => nt.NotificationGroup, (cfg, nt) => new
                        {
                            cfg.UserId,
                            nt.NotificationTextName
                        })
                        .Where(w =>
                            w.NotificationTextName == NotificationEnum.TypeToString(notificationTextName) &&
                            w.UserId == assignedUserId)
                        .AnyAsync();

            return !usersDoNotWantNotification;
        }

        /// <summary>
        /// Tries FollowingObjectTypeEnum first, where any value other than Unknown is accepted and
        /// normalised through TypeToString. Otherwise a type found by ObjectTypeHandler supplies
        /// its TypeString, but succeeds only if CanBeNotified, so validString can be non-null while
        /// the method returns false. Any exception from either lookup is swallowed and reported as
        /// an invalid type.
        /// </summary>
        private static bool TryGetValidObjectTypeName(string objectType, out string validString)
        {
            try
            {
                var objectTypeEnum = FollowingObjectTypeEnum.StringToType(objectType);
                if (objectTypeEnum != FollowingObjectTypeEnum.FollowingObjectType.Unknown)
                {
                    validString = FollowingObjectTypeEnum.TypeToString(objectTypeEnum);
                    return true;
                }

                var typeDetail = ObjectTypeHandler.GetByStringObjectType(objectType, true);
                if (typeDetail != null)
                {
                    validString = typeDetail.TypeString;
                    return typeDetail.CanBeNotified;
                }

                validString = null;
                return false;
            }
            catch
            {
                validString = null;
                return false;
            }
        }
    }
}
