using Brivitro.DataQuality.Services.InstanceQueryProcessors;
using Brivitro.DataQuality.Services.QueriesProviders;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.DataQuality;

public static class DependencyInjection
{
    /// <summary>
    /// The data-quality library's own services. The parsers are static and the repository data providers are
    /// registered by the persistence layer.
    /// </summary>
    public static IServiceCollection AddDataQualityServices(this IServiceCollection services)
    {
        services.AddScoped<IInstanceQueryProcessingDirector, InstanceQueryProcessingDirector>();
        services.AddScoped<IFailedRowsQueryProvider, FailedRowsQueryProvider>();
        return services;
    }
}
