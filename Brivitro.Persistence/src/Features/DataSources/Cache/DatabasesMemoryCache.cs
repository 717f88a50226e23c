/*
 * Caches the full set of Databases entities under the key "DATABASES" for one hour, using the
 * shared BasicCache with its storage, version and semaphore services.
 */
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.DataSources.Cache
{
    internal class DatabasesMemoryCache : BasicCache<IEnumerable<Databases>>, IDatabasesMemoryCache
    {
        private readonly IUnitOfWork _unitOfWork;

        public DatabasesMemoryCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager, ICacheSemaphoreManager cacheSemaphoreManager, IUnitOfWork unitOfWork) : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
        {
            _unitOfWork = unitOfWork;
        }

        protected override string CacheKey => "DATABASES";

        protected override TimeSpan Expiration => TimeSpan.FromHours(1);

        /// <summary>
        /// Returns the newest data-source modification date, read through the unit of work, as the
        /// version value for the base cache.
        /// </summary>
        protected override async Task<object?> GetCurrentVersionAsync()
        {
            return await _unitOfWork.DataSourcesRepository.GetNewestModificationDateAsync();
        }
    }
}
