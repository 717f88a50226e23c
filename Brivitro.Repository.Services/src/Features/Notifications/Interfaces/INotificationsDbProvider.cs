/*
 * Declares notification reads. They cover one unshown notification for a user, counts, and paged
 * lists of all or only unshown notifications taking count then offset. They also cover new non-API
 * notifications for a time interval grouped by an integer key, and the follower ids of a followed
 * object.
 */
using Brivitro.Repository.Services.Features.Notifications.DTO;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces;

public interface INotificationsDbProvider
{
    Task<NotificationDTO> GetNotShownNotification(int notificationId, int notifiedUserId);
    Task<NotificationsCountDTO> GetNotificationsCount();
    Task<IEnumerable<NotificationDTO>> GetAllNotificationsForUser(int count, int offset);
    Task<IEnumerable<NotificationDTO>> GetNotShownNotificationsForUser(int count, int offset);
    Task<Dictionary<int, List<NotificationDTO>>> GetAllNewNonApiNotificationsFromCurrentInterval(int timeInterval);
    Task<List<int>> GetFollowers(FollowingObjectType followingObjectType, int followingObjectId);
}
