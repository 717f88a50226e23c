/*
 * Saves the current user's notification settings, where a Value of true means the group is
 * disabled. A disabled group is stored as a UserNotificationsConfiguration row. Disabling adds
 * that row and removes the user's existing notifications of the group, while enabling removes the
 * row. The loop only tracks changes, and one SaveChangesAsync at the end writes them all.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Notifications.DTO;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services
{
    public class NotificationsSettingsWriteService : BaseService, INotificationsSettingsWriteService
    {
        private readonly ICurrentUserService currentUserService;

        public NotificationsSettingsWriteService(
            RepositoryDbContext repositoryContext,
            ICurrentUserService currentUserService) : base(repositoryContext)
        {
            this.currentUserService = currentUserService;
        }

        public async Task SaveUserNotificationsSetting(IEnumerable<NotificationsSettingDTO> notificationsSettings, CancellationToken cancellationToken)
        {
            foreach (var setting in notificationsSettings)
            {
                // Existence is checked against saved data, not against rows added earlier in this
                // loop, so a group repeated in one call is judged each time by the saved state.
                var settingExists = await RepositoryContext.UserNotificationsConfigurations
                    .AnyAsync(x => x.UserId == currentUserService.Id && x.DisabledNotificationGroup == setting.DisabledNotificationGroup);

                // True with no row disables the group and false with a row enables it. Every other
                // case, including a group already in the wanted state, changes nothing.
                if (setting.Value == true && !settingExists)
                {
                    DisableSetting(setting);
                }
                else if (setting.Value == false && settingExists)
                {
                    EnableSetting(setting);
                }
            }

            await RepositoryContext.SaveChangesAsync(cancellationToken);
        }

        private void DisableSetting(NotificationsSettingDTO setting)
        {
            RepositoryContext.UserNotificationsConfigurations.Add(new UserNotificationsConfiguration
            {
                UserId = currentUserService.Id,
                DisabledNotificationGroup = setting.DisabledNotificationGroup
            });

            // The query is not awaited here; RemoveRange enumerates it synchronously and marks
            // each matching notification for deletion. The filter reads
            // NotificationText.NotificationGroup, which Include also loads.
            var notificationsToRemove = RepositoryContext.Notifications.Include(x => x.NotificationText)
                .Where(x => x.NotifiedUserId == currentUserService.Id && x.NotificationText.NotificationGroup == setting.DisabledNotificationGroup);

            RepositoryContext.Notifications.RemoveRange(notificationsToRemove);
        }

        private void EnableSetting(NotificationsSettingDTO setting)
        {
            var settingToRemove = RepositoryContext.UserNotificationsConfigurations
                .FirstOrDefault(x => x.UserId == currentUserService.Id && x.DisabledNotificationGroup == setting.DisabledNotificationGroup);

            // FirstOrDefault gives null when no row matches, and then nothing is removed.
            if (settingToRemove != null)
            {
                RepositoryContext.UserNotificationsConfigurations.Remove(settingToRemove);
            }
        }
    }
}
