/*
 * Declares resolving a notification text name to its integer id.
 */
using System.Threading.Tasks;
using static Brivitro.Shared.Enums.NotificationEnum;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces;

public interface INotificationTextService
{
    Task<int> GetNotificationTextId(NotificationTextName notificationTextName);
}
