/*
 * Serves the login page customization settings through a memory cache, and falls back to a
 * database query mapped by CustomizationSettingsMapper. It also reads when the background image
 * name row was last modified. The storage flag shapes the database filter. It also decides whether
 * the cached value is dropped first, so a call with the flag false clears the cache and then
 * queries again.
 */
using Brivitro.CommonModels.Models.Features.Settings;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Features.Configurations.Cache;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Configuration.Tools;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries;

public class CustomizationSettingsQueryService : ICustomizationSettingsQueryService
{
    private readonly RepositoryDbContext repositoryContext;
    private readonly ICustomizationMemoryCache customizationMemoryCache;

    public CustomizationSettingsQueryService(RepositoryDbContext repositoryContext, ICustomizationMemoryCache customizationMemoryCache)
    {
        this.customizationMemoryCache = customizationMemoryCache;
        this.repositoryContext = repositoryContext;
    }
    
    public async Task<CustomizationSettingsDTO> GetCustomizationSettings(CancellationToken cancellationToken, bool isBackgroundImageSavedInStorage)
    {
        // Dropping the cached entry makes GetOrCreateAsync run the factory below, so the result
        // reflects the filter built with the flag false.
        if (!isBackgroundImageSavedInStorage)
        {
            customizationMemoryCache.Remove();
        }
        
        return await customizationMemoryCache.GetOrCreateAsync(async () =>
        {
            var settings = await repositoryContext.Configuration
                .Where(CustomizationSettingsMapper.CustomizationSettingsFilter(isBackgroundImageSavedInStorage))
                .ToListAsync();

            return CustomizationSettingsMapper.MapToDTO(settings);
        }, cancellationToken);
    }

    public async Task<DateTime?> GetCustomizationImageLastModification(CancellationToken ct)
    {
        // Reads only the modification date of the background image name row, not the whole entity.
        var lastModification = await repositoryContext.Configuration
            .Where(x => x.Key.Equals("LOGIN_PAGE_BACKGROUND_IMAGE_NAME"))
            .Select(x => x.LastModificationDate)
            .FirstOrDefaultAsync(ct);
        
        return lastModification;
    }
}
