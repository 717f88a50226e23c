/*
 * Scans an assembly for classes whose direct base type is a closed PermissionAuthorizer<T> and
 * registers each one as a scoped service under that base type.
 */
using Microsoft.Extensions.DependencyInjection;
using System.Linq;
using System.Reflection;

namespace Brivitro.Application.Common.MediatorAuthorizer;

public static class PermissionAuthorizerInstaller
{
    public static IServiceCollection AddAuthorizersFromAssembly(this IServiceCollection services, Assembly assembly)
    {
        var authorizerType = typeof(PermissionAuthorizer<>);

        assembly
            .GetTypes()
            .Where(t => t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == authorizerType)
            .ToList()
            .ForEach(type => services.AddScoped(type.BaseType!, type));

        return services;
    }
}
