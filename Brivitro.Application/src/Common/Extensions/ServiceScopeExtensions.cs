/*
 * Resolves a required service from a scope's provider, throwing if the type is not registered.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Application.Common.Extensions;

public static class ServiceScopeExtensions
{
    public static T GetServiceFromScope<T>(this IServiceScope serviceScope)
        where T : class
    {
        return serviceScope.ServiceProvider.GetRequiredService<T>();
    }
}
