/*
 * Registers the column profiling history repository and query service as scoped services, giving
 * each dependency-injection scope one shared instance of each.
 */
using Brivitro.Repository.Services.Features.ColumnProfilingHistory.Interfaces;
using Brivitro.Repository.Services.Features.ColumnProfilingHistory.Services;
using Brivitro.Repository.Services.SqlServer.Features.ColumnProfilingHistory.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class ProfilingCollectionExtensions
{
    /// <summary>
    /// Registering either interface again after this call overrides it when a single instance is
    /// resolved.
    /// </summary>
    public static void AddProfiling(this IServiceCollection services)
    {
        services.AddScoped<IColumnProfilingHistoryRepository, ColumnProfilingHistoryRepository>();
        services.AddScoped<IColumnProfilingHistoryQueryService, ColumnProfilingHistoryQueryService>();
    }
}
