/*
 * Declares deferred notification queries. They cover non-API notifications within a time interval,
 * and notifications for one notified user. They also cover paged notifications optionally limited
 * to unshown ones, and the current user's unread or all notification entities.
 */
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.NotificationQueryMappings;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces.Queries;

public interface INotificationsQueryService
{
    IQueryable<NotificationQueryModel> GetAllNotificationsNotFromApiQuery(int timeInterval);
    IQueryable<NotificationQueryModel> GetNotificationsQuery(int notifiedUserId);
    IQueryable<NotificationQueryModel> GetNotificationsQuery(int count, int offset, bool onlyNotShown);
    IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Notifications> GetCurrentUserUnreadNotifications();
    IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Notifications> GetCurrentUserAllNotifications();
}
