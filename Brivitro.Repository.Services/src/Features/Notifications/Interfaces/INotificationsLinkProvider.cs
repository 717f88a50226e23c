/*
 * Declares resolving link information for the objects of a set of notifications, taking
 * notification ids and returning one list.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces;

public interface INotificationsLinkProvider
{
    Task<List<NotificationObjectLinkInfo>> GetNotificationObjectsLinks(IEnumerable<int> notificationIds, CancellationToken ct = default);
}
