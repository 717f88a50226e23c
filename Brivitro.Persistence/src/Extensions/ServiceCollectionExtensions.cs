/*
 * Registers a scoped service together with a scoped Lazy wrapper for it.
 */
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Brivitro.Persistence.Extensions
{
    public static class ServiceCollectionExtensions
    {
        public static void AddLazyScoped<TService, TImplementation>(this IServiceCollection services)
            where TService : class
            where TImplementation : class, TService
        {
            services.AddScoped<TService, TImplementation>();

            // The Lazy resolves the service from the same scope only when Value is first read, so
            // consumers can put off creating it.
            services.AddScoped<Lazy<TService>>((ctx) => new Lazy<TService>(() => ctx.GetRequiredService<TService>()));
        }
    }
}
