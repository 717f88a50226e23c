using System;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.NotificationQueryMappings;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.Queries;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.Queries;

/// <summary>
/// Queries over the notifications table, projected with the group and text of each notification's text row.
/// Nothing runs until the caller enumerates the query.
/// </summary>
public class NotificationsQueryService : BaseService, INotificationsQueryService
{
    private readonly ICurrentUserService currentUserService;

    public NotificationsQueryService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService) : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
    }

    /// <summary>
    /// Not yet shown notifications made outside the API (by the desktop programs) and touched in the last
    /// timeInterval seconds; the database's clock decides.
    /// </summary>
    public IQueryable<NotificationQueryModel> GetAllNotificationsNotFromApiQuery(int timeInterval)
    {
        return Project(RepositoryContext.Notifications
            .Where(n => !n.FromApi && !n.Show && n.LastModificationDate >= DateTime.Now.AddSeconds(-timeInterval)));
    }

    /// <summary>
    /// The not yet shown notifications of one user.
    /// </summary>
    public IQueryable<NotificationQueryModel> GetNotificationsQuery(int notifiedUserId)
    {
        return Project(RepositoryContext.Notifications
            .Where(n => n.NotifiedUserId == notifiedUserId && !n.Show));
    }

    /// <summary>
    /// One page of the current user's notifications, newest first.
    /// </summary>
    public IQueryable<NotificationQueryModel> GetNotificationsQuery(int count, int offset, bool onlyNotShown)
    {
        var userId = currentUserService.Id;
        var notifications = RepositoryContext.Notifications.Where(n => n.NotifiedUserId == userId);
        if (onlyNotShown)
        {
            notifications = notifications.Where(n => !n.Show);
        }

        return Project(notifications
            .OrderByDescending(n => n.LastModificationDate)
            .ThenByDescending(n => n.NotificationId)
            .Skip(offset)
            .Take(count));
    }

    public IQueryable<EntityFrameworkModel.Models.Notifications> GetCurrentUserUnreadNotifications()
    {
        var userId = currentUserService.Id;
        return RepositoryContext.Notifications.Where(n => n.NotifiedUserId == userId && !n.Show);
    }

    public IQueryable<EntityFrameworkModel.Models.Notifications> GetCurrentUserAllNotifications()
    {
        var userId = currentUserService.Id;
        return RepositoryContext.Notifications.Where(n => n.NotifiedUserId == userId);
    }

    private static IQueryable<NotificationQueryModel> Project(IQueryable<EntityFrameworkModel.Models.Notifications> notifications)
    {
        return notifications.Select(n => new NotificationQueryModel
        {
            NotificationId = n.NotificationId,
            ObjectType = n.ObjectType,
            LastModificationDate = n.LastModificationDate,
            ObjectId = n.ObjectId,
            NotificationGroup = n.NotificationText.NotificationGroup,
            InitiatorUserId = n.InitiatorUserId,
            NotifiedUserId = n.NotifiedUserId,
            Text = n.NotificationText.NotificationTextName,
            Show = n.Show
        });
    }
}
