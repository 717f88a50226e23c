/*
 * Reads a user's notification preferences, which are stored only as rows naming the groups the
 * user has disabled. GetUserNotificationsSettings returns one entry for every
 * NotificationCategory, with Value true when a row exists for that category's string form.
 * CheckIfNotificationIsDisabled resolves a notification text to its group and tests whether the
 * user has a row for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Notifications.DTO;
using static Brivitro.Repository.Services.Features.Notifications.Enums.NotificationCategoryEnum;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.Queries;

public class NotificationsSettingsQueryService : BaseService, INotificationsSettingsQueryService
{
    public NotificationsSettingsQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public async Task<IEnumerable<NotificationsSettingDTO>> GetUserNotificationsSettings(int userId)
    {
        // The user's rows are loaded once, so checking each category runs in memory rather than as
        // a separate query.
        var configuration = await RepositoryContext.UserNotificationsConfigurations
            .Where(x => x.UserId == userId)
            .ToListAsync();

        // For example, with a single row for one category, the result still lists every category:
        // that one has Value true and all others false. Value therefore means disabled, not
        // enabled.
        return ((NotificationCategory[])Enum.GetValues(typeof(NotificationCategory)))
            .Cast<NotificationCategory>()
            .Select(x =>
            {
                return new NotificationsSettingDTO
                {
                    DisabledNotificationGroup = GetString(x),
                    Value = configuration.Any(y => y.DisabledNotificationGroup == GetString(x))
                };
            });
    }

    public async Task<bool> CheckIfNotificationIsDisabled(int userId, int notificationTextId)
    {
        // The group comes from the notification text row, not from the caller, so the id must
        // match an existing NotificationTexts entry.
        var notificationGroup = await RepositoryContext.NotificationTexts
            .FirstOrDefaultAsync(x => x.NotificationTextId == notificationTextId);

        // A true result means the user has disabled that group.
        return await RepositoryContext
            .UserNotificationsConfigurations
            .AnyAsync(x => x.UserId == userId && x.DisabledNotificationGroup == notificationGroup.NotificationGroup);
    }
}
