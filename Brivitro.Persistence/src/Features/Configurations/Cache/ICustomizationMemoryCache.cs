using Brivitro.CommonModels.Models.Features.Settings;
using Brivitro.MemoryCache.Base.Interfaces;

namespace Brivitro.Persistence.Features.Configurations.Cache;

/// <summary>
/// The cache that CustomizationMemoryCache fills (written from its callers).
/// </summary>
public interface ICustomizationMemoryCache : IBasicCache<CustomizationSettingsDTO>
{
}
