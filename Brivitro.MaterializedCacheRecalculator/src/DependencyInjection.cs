using Brivitro.MaterializedCacheRecalculator.Cache;
using Brivitro.MaterializedCacheRecalculator.CacheDataFlows;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.MaterializedCacheRecalculator;

public static class DependencyInjection
{
    /// <summary>
    /// Registers the cache recalculation services (scoped, on the request's RepositoryDbContext) and the
    /// per-user repository permission cache.
    /// </summary>
    public static IServiceCollection AddMaterializedCacheRecalculator(this IServiceCollection services)
    {
        services.AddScoped<IRepositoryPermissionsMemoryCache, RepositoryPermissionsMemoryCache>();
        services.AddScoped<IPermissionRecalculationService, PermissionRecalculationService>();
        services.AddScoped<ICacheDataFlowsRecalculationService, CacheDataFlowsRecalculationService>();
        return services;
    }
}
