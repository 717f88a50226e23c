using Brivitro.MemoryCache.Base.Interfaces;

namespace Brivitro.Persistence.Features.Dashboards.Cache;

/// <summary>
/// The cache that DashboardsExcludedInPermissionsCache fills (written from its callers).
/// </summary>
public interface IDashboardsExcludedInPermissionsCache : IBasicCache<bool>
{
}
