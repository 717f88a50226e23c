/*
 * Caches a single list of WorkflowStatuses entities under one fixed key for a day. The class has
 * no access modifier, so it is internal and code outside the assembly sees only its interface.
 */
using System;
using System.Collections.Generic;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Features.Workflows.Cache.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Workflows.Cache
{
    class WorkflowStatusesWithRulesMemoryCache : MemoryCache.Base.BasicCache<IList<WorkflowStatuses>>, IWorkflowStatusesWithRulesMemoryCache
    {
        public WorkflowStatusesWithRulesMemoryCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager, ICacheSemaphoreManager cacheSemaphoreManager)
        : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
        { }

        protected override string CacheKey => "WorkflowStatusesWithRules";
        /// <summary>
        /// One day, a longer expiration than the other workflow caches' one hour.
        /// </summary>
        protected override TimeSpan Expiration => TimeSpan.FromDays(1);
    }
}
