/*
 * Caches one CustomizationSettingsDTO for fifteen minutes, taking storage, versioning and locking
 * from BasicCache.
 */
using Brivitro.CommonModels.Models.Features.Settings;
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;

namespace Brivitro.Persistence.Features.Configurations.Cache;

internal class CustomizationMemoryCache : BasicCache<CustomizationSettingsDTO>, ICustomizationMemoryCache
{
    public CustomizationMemoryCache(ICacheStorage cacheStorage,
        ICacheVersionManager cacheVersionManager,
        ICacheSemaphoreManager cacheSemaphoreManager) : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
    {
    }

    /// <summary>
    /// Key under which the base cache holds the settings; it must not be shared with another cache.
    /// </summary>
    protected override string CacheKey => "CustomizationSettings";
    protected override TimeSpan Expiration => TimeSpan.FromMinutes(15);
}
