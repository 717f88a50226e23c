/*
 * Declares reading the current user's notification settings and checking whether one notification
 * text is disabled for a given user id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Notifications.DTO;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces;

public interface INotificationsSettingsReadService
{
    Task<IEnumerable<NotificationsSettingDTO>> GetCurrentUserNotificationsSettings();

    Task<bool> CheckIfNotificationIsDisabled(int userId, int notificationTextId);
}
