/*
 * Declares writes on notifications: marking one or all as shown, removing those older than a
 * number of days, and adding or updating a notification.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces.Commands;

public interface INotificationsCommandService
{
    Task SetNotificationAsShown(int id);
    Task SetAllNotificationsAsShown();
    Task RemoveNotificationsOlderThan(int days, CancellationToken ct = default);
    /// <summary>
    /// The initiator user id and object id are nullable, so a notification may be stored without
    /// either.
    /// </summary>
    Task<Brivitro.Repository.EntityFrameworkModel.Models.Notifications> AddOrUpdateNotification(int? initiatorUserId, int notifiedUserId, int notificationTextId, int? objectId, string objectType);
}
