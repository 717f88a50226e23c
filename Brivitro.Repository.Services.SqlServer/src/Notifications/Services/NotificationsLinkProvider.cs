/*
 * Loads link info for notifications by running an embedded SQL script and keeping only rows whose
 * NotificationId is among the requested ids. A row without permission is replaced by a bare object
 * holding only its NotificationId and HasPermission false, so its link details are dropped before
 * they are returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Shared.Tools;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services
{
    public class NotificationsLinkProvider : INotificationsLinkProvider
    {
        private readonly RepositoryDbContext repositoryDbContext;

        public NotificationsLinkProvider(RepositoryDbContext repositoryDbContext)
        {
            this.repositoryDbContext = repositoryDbContext;
        }

        public Task<List<NotificationObjectLinkInfo>> GetNotificationObjectsLinks(IEnumerable<int> notificationIds, CancellationToken ct = default)
        {
            // The script is read from this assembly's embedded resources on every call. The name
            // must match the resource path.
            var sql = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.Notifications.GetNotificationObjectsLinks.sql");

            return repositoryDbContext.NotificationObjectLinkInfo.FromSqlRaw(sql)
                .Where(link => notificationIds.Contains(link.NotificationId))
                .Select(link => link.HasPermission ? link : new NotificationObjectLinkInfo
                {
                    HasPermission = false,
                    NotificationId = link.NotificationId
                })
                .ToListAsync(ct);
        }
    }
}
