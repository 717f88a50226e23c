using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.DataQuality;

public static class DependencyInjection
{
    /// <summary>
    /// The data-quality library's own services. The parsers are static and the repository data providers are
    /// registered by the persistence layer, so nothing more is added here yet.
    /// </summary>
    public static IServiceCollection AddDataQualityServices(this IServiceCollection services)
    {
        return services;
    }
}
