/*
 * Handles writes to notification rows: marking one or all of the current user's notifications as
 * shown, purging old rows, and recording a notification. Tracked changes go through the shared
 * RepositoryContext, while the purge and the duplicate check run raw SQL against the notifications
 * table. AddOrUpdateNotification inserts a row only when no existing unshown match was refreshed.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.Commands;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.Commands;

public class NotificationsCommandService : BaseService, INotificationsCommandService
{
    private readonly ICurrentUserService currentUserService;
    public NotificationsCommandService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService) : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
    }

    public async Task SetNotificationAsShown(int id)
    {
        // An unknown id gives null, so the method ends without saving and nothing happens.
        var notification = await RepositoryContext.Notifications.FirstOrDefaultAsync(n => n.NotificationId == id);
        if (notification != null)
        {
            notification.Show = true;
            await RepositoryContext.SaveChangesAsync();
        }
    }

    public async Task SetAllNotificationsAsShown()
    {
        // Only the current user's unshown rows are loaded. When none are found, the save below has
        // nothing to write.
        var notifications = await RepositoryContext.Notifications.Where(n => currentUserService.Id == n.NotifiedUserId && n.Show == false).ToListAsync();
        notifications.ForEach(n => n.Show = true);
        await RepositoryContext.SaveChangesAsync();
    }

    public async Task RemoveNotificationsOlderThan(int days, CancellationToken ct = default)
    {
        // A negative age is ignored, because negating it would push the cutoff into the future.
        if (days < 0)
        {
            return;
        }
        // The age is negated so that DATEADD subtracts it. For example, days = 30 deletes rows
        // last modified more than 30 days ago, and days = 0 deletes every row modified before now.
        await RepositoryContext.Database.ExecuteSqlRawAsync("DELETE FROM notifications WHERE last_modification_date < DATEADD(DAY, @days, GETDATE())",
            new SqlParameter("@days", -days));
        await RepositoryContext.SaveChangesAsync(ct);
    }

    public async Task<EntityFrameworkModel.Models.Notifications> AddOrUpdateNotification(int? initiatorUserId,
        int notifiedUserId, int notificationTextId, int? objectId, string objectType)
    {
        // Refreshes an existing unshown match instead of adding a duplicate. A null initiator
        // matches any initiator, but a null object id matches only rows whose object_id is also
        // NULL. DBNull.Value carries SQL NULL in the parameters.
        int updated = await RepositoryContext.Database.ExecuteSqlRawAsync(@"
                UPDATE notifications 
                SET last_modification_date = GETDATE() 
                WHERE 
                    [notification_text_id] = @notification_text_id
                    AND ([initiator_user_id] = @initiator_user_id OR @initiator_user_id IS NULL)
                    AND [notified_user_id] = @notified_user_id
                    AND [object_type] = @object_type
                    AND ([object_id] = @object_id OR ([object_id] IS NULL AND @object_id IS NULL))
                    AND [show] = 0
            ",
            new SqlParameter("notification_text_id", notificationTextId),
            new SqlParameter("initiator_user_id", initiatorUserId.HasValue ? initiatorUserId.Value : DBNull.Value),
            new SqlParameter("notified_user_id", notifiedUserId),
            new SqlParameter("object_type", objectType),
            new SqlParameter("object_id", objectId.HasValue ? objectId.Value : DBNull.Value)
        );

        // For example, with no initiator, an unshown row from initiator 5 that has the same text,
        // user, object type and id is refreshed, and the method returns null.
        if (updated > 0)
        {
            // if notification already in DB
            return null;
        }

        EntityFrameworkModel.Models.Notifications newNotification = new EntityFrameworkModel.Models.Notifications()
        {
            InitiatorUserId = initiatorUserId,
            NotifiedUserId = notifiedUserId,
            ObjectId = objectId,
            ObjectType = objectType,
            NotificationTextId = notificationTextId,
            FromApi = true
        };
        // The entity is tracked, so the returned instance gets any store-generated key after the
        // save.
        await RepositoryContext.Notifications.AddAsync(newNotification);
        await RepositoryContext.SaveChangesAsync();
        return newNotification;
    }
}
