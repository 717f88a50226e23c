/*
 * Registers the Sieve filtering and sorting processor together with the application's custom sort
 * and filter method classes. All three are scoped, so each request shares one processor.
 */
using Brivitro.Api.Configuration.Sieve;
using Brivitro.Api.Configuration.Sieve.CustomFilters;
using Brivitro.Api.Configuration.Sieve.CustomSorts;
using Microsoft.Extensions.DependencyInjection;
using Sieve.Services;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class SieveServiceCollectionExtensions
{
    public static void AddSieve(this IServiceCollection services)
    {
        services.AddScoped<ISieveProcessor, ApplicationSieveProcessor>();
        services.AddScoped<ISieveCustomSortMethods, SieveCustomSortMethods>();
        services.AddScoped<ISieveCustomFilterMethods, SieveCustomFiltersMethods>();
    }
}
