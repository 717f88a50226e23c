/*
 * Maps notification text names to their database ids. The whole NotificationTexts table is turned
 * into a name-to-id dictionary that the memory cache stores, and lookups are answered from that
 * dictionary. GetNotificationTextId always goes through the private cache loader, whose factory
 * builds the dictionary when the cache asks for it.
 */
using System.Collections.Generic;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Features.Notifications.Cache;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.NotificationEnum;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services
{
    public class NotificationTextService : INotificationTextService
    {
        private readonly RepositoryDbContext repositoryDbContext;
        private readonly INotificationTextMemoryCache notificationTextMemoryCache;

        public NotificationTextService(RepositoryDbContext repositoryDbContext,
            INotificationTextMemoryCache notificationTextMemoryCache)
        {
            this.repositoryDbContext = repositoryDbContext;
            this.notificationTextMemoryCache = notificationTextMemoryCache;
        }

        /// <summary>
        /// Returns -1 when the name has no entry, whether no row carries it or its stored text did
        /// not convert, so callers must treat -1 as not found.
        /// </summary>
        public async Task<int> GetNotificationTextId(NotificationTextName notificationTextName)
        {
            Dictionary<NotificationTextName, int> dict = await this.GetNotificationTextsFromCache();
            int notificationTextId;
            if (dict.TryGetValue(notificationTextName, out notificationTextId))
            {
                return notificationTextId;
            }
            else
            {
                return -1;
            }
        }


        private async Task<Dictionary<NotificationTextName, int>> GetNotificationTextsFromCache(
            CancellationToken cancellationToken = default)
        {
            return await this.notificationTextMemoryCache.GetOrCreateAsync(async () =>
            {
                // Loads every row, so one cached dictionary answers lookups for all names.
                var notificationTexts = await this.repositoryDbContext.NotificationTexts.ToListAsync();
                Dictionary<NotificationTextName, int> dict = new Dictionary<NotificationTextName, int>();
                notificationTexts.ForEach(x =>
                {
                    // Rows whose stored name does not convert to a NotificationTextName are
                    // skipped instead of failing the whole load.
                    if (NotificationEnum.TryStringToType(x.NotificationTextName, out var key))
                    {
                        // TryAdd keeps the first id when two rows convert to the same name, so
                        // duplicates don't throw.
                        dict.TryAdd(key, x.NotificationTextId);
                    }
                });
                return dict;
            }, cancellationToken);
        }
    }
}
