/*
 * Sends web notifications to one user or a list of users, with an optional initiator and object id
 * and the object type as a string. Alongside sending, it exposes recipient lookups: followers of
 * an object, whether one user wants a given notification type, and which users opt out of a type.
 * SendAllNewNonApiNotifications takes an interval and returns no data.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Notifications.Interfaces;
public interface IWebNotificationService
{
    Task SendNotificationsAsync(int? initiatorUserId, IList<int> notifiedUserIds, NotificationEnum.NotificationTextName notificationTextName, int? objectId, string objectType);

    Task SendNotificationAsync(int? initiatorUserId, int notifiedUserId, NotificationEnum.NotificationTextName notificationTextName, int? objectId, string objectType);

    Task SendAllNewNonApiNotifications(int timeInterval);

    Task<List<int>> GetFollowers(string objectType, int followingObjectId);

    Task<bool> CheckIfUserWantNotificationByType(int assignedUserId, NotificationEnum.NotificationTextName notificationTextName);

    Task<List<int>> GetUsersWhoDoNotWantNotificationByType(NotificationEnum.NotificationTextName notificationTextName);
}
