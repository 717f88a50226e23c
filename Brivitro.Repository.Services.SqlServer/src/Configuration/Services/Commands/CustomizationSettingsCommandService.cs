/*
 * Saves look-and-feel settings. Images in the DTO are resized first, then the resized DTO is
 * written to the customization memory cache, then mapped to configuration rows and saved through
 * the shared routine. The order matters: both the cache and the database receive the resized
 * images, not the uploaded originals.
 */
using Brivitro.CommonModels.Models.Features.Settings;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Features.Configurations.Cache;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Configuration.Tools;
using Brivitro.Repository.Services.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Commands;

public class CustomizationSettingsCommandService : BaseSettingsCommandService, ICustomizationSettingsCommandService
{
    private readonly IImageService imageService;
    private readonly ICustomizationMemoryCache customizationMemoryCache;

    /// <summary>
    /// Target widths passed to the image service: background images at 1000, both logo images at
    /// 500.
    /// </summary>
    private const int BACKGROUND_WIDTH = 1000;
    private const int LOGO_WIDTH = 500;

    public CustomizationSettingsCommandService(RepositoryDbContext repositoryContext, IImageService imageService, ICustomizationMemoryCache customizationMemoryCache)
        : base(repositoryContext)
    {
        this.imageService = imageService;
        this.customizationMemoryCache = customizationMemoryCache;
    }

    public Task SaveCustomizationSettings(CustomizationSettingsDTO customizationSettingsDTO, CancellationToken ct)
    {
        // Each resize call also gets the DTO's update flag for that image, and its result replaces
        // the image on the DTO in place.
        customizationSettingsDTO.LoginPageBackgroundImage = imageService.Resize(customizationSettingsDTO.LoginPageBackgroundImage, BACKGROUND_WIDTH, customizationSettingsDTO.BackgroundImageUpdate);
        customizationSettingsDTO.LogoImage = imageService.Resize(customizationSettingsDTO.LogoImage, LOGO_WIDTH, customizationSettingsDTO.LogoImageUpdate);
        // The login logo is driven by LogoImageUpdate, the same flag as the main logo, so both
        // logos are resized under the same condition.
        customizationSettingsDTO.LoginLogoImage = imageService.Resize(customizationSettingsDTO.LoginLogoImage, LOGO_WIDTH, customizationSettingsDTO.LogoImageUpdate);
        // The cache is set before the database write, so if SaveSettings later throws, the cache
        // already holds the new values.
        customizationMemoryCache.Set(customizationSettingsDTO);

        IEnumerable<Repository.EntityFrameworkModel.Models.Configuration> configToUpdate = CustomizationSettingsMapper.MapToModel(customizationSettingsDTO);

        // Passing isBackgroundImageSavedInStorage as false selects the variant of the
        // customization filter that defines which stored rows this save may update or delete.
        return SaveSettings(configToUpdate, CustomizationSettingsMapper.CustomizationSettingsFilter(isBackgroundImageSavedInStorage: false), ct);
    }
}
