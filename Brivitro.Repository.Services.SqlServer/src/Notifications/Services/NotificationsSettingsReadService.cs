/*
 * Gives read access to per-user notification settings by passing both calls on to the settings
 * query service. GetCurrentUserNotificationsSettings fills in the current user's id, while
 * CheckIfNotificationIsDisabled takes the user as a parameter, so it can answer for any user, such
 * as a notification's recipient.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Notifications.DTO;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Settings;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services
{
    public class NotificationsSettingsReadService : BaseService, INotificationsSettingsReadService
    {
        private readonly INotificationsSettingsQueryService notificationsSettingsQueryService;
        private readonly ICurrentUserService currentUserService;

        public NotificationsSettingsReadService(
            RepositoryDbContext repositoryContext,
            INotificationsSettingsQueryService notificationsSettingsQueryService,
            ICurrentUserService currentUserService) : base(repositoryContext)
        {
            this.notificationsSettingsQueryService = notificationsSettingsQueryService;
            this.currentUserService = currentUserService;
        }

        public async Task<IEnumerable<NotificationsSettingDTO>> GetCurrentUserNotificationsSettings()
        {
            // The await only unwraps the query service's task, and its result passes through
            // unchanged.
            return await notificationsSettingsQueryService.GetUserNotificationsSettings(currentUserService.Id);
        }

        /// <summary>
        /// No current-user check is made here, so the caller chooses which userId is asked about.
        /// </summary>
        public async Task<bool> CheckIfNotificationIsDisabled(int userId, int notificationTextId)
        {
            return await notificationsSettingsQueryService.CheckIfNotificationIsDisabled(userId, notificationTextId);
        }
    }
}
