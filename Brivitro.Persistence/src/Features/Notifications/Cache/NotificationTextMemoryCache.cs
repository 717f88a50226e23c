/*
 * Caches a map from notification text names to integers under the key "NotificationTexts" for one
 * day. Storage, versioning and semaphore coordination are left to the BasicCache base through the
 * three injected services.
 */
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.Notifications.Cache;

internal class NotificationTextMemoryCache : BasicCache<Dictionary<NotificationEnum.NotificationTextName, int>>,
    INotificationTextMemoryCache
{
    protected override string CacheKey => "NotificationTexts";
    protected override TimeSpan Expiration => TimeSpan.FromDays(1);

    public NotificationTextMemoryCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager,
        ICacheSemaphoreManager cacheSemaphoreManager)
        : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
    {
    }
}
