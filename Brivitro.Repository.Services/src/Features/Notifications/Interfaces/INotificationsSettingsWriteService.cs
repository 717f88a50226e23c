/*
 * Declares saving a set of notification settings in one call, with a cancellation token that has
 * no default.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Notifications.DTO;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces;

public interface INotificationsSettingsWriteService
{
    Task SaveUserNotificationsSetting(IEnumerable<NotificationsSettingDTO> notificationsSettings, CancellationToken cancellationToken);
}
