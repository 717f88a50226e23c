/*
 * Keeps the whole list of custom field definitions in the shared BasicCache machinery under one
 * fixed key with a five-minute expiration, and supplies the repository's newest modification date
 * as the version value the base class reads.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.CustomFields.Cache;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

internal class CustomFieldsMemoryCache : BasicCache<IList<CustomFields>>, ICustomFieldsMemoryCache
{
    /// <summary>
    /// Unit of work injected by the constructor and used only to query that newest modification
    /// date.
    /// </summary>
    private IUnitOfWork _unitOfWork;

    public CustomFieldsMemoryCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager, ICacheSemaphoreManager cacheSemaphoreManager, IUnitOfWork unitOfWork) : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
    {
        _unitOfWork = unitOfWork;
    }

    protected override string CacheKey => "CustomFieldDefinitions";
    protected override TimeSpan Expiration => TimeSpan.FromMinutes(5);

    /// <summary>
    /// Returns the date boxed as object.
    /// </summary>
    protected override async Task<object> GetCurrentVersionAsync()
    {
        return await _unitOfWork.CustomFieldsRepository.GetNewestModificationDateAsync();
    }
}
