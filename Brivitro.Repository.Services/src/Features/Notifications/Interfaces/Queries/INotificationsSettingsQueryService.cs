/*
 * Declares per-user settings queries by user id, including the same disabled-notification check
 * that the settings read service declares.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Notifications.DTO;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces.Queries;

public interface INotificationsSettingsQueryService
{
    Task<IEnumerable<NotificationsSettingDTO>> GetUserNotificationsSettings(int userId);

    Task<bool> CheckIfNotificationIsDisabled(int userId, int notificationTextId);
}
