/*
 * Tells whether data profiling is switched on, using the repository database context that
 * BaseService provides.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Services;

public class ProfilingAccessibilityService : BaseService, IProfilingAccessibilityService
{
    public ProfilingAccessibilityService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    /// <summary>
    /// True when at least one Configuration row has key "DATA_PROFILING" and value "ENABLED"; a
    /// missing row or any other value gives false.
    /// </summary>
    public async Task<bool> IsEnabled(CancellationToken cancellationToken = default) =>
        await RepositoryContext.Configuration.CountAsync(x => x.Key.Equals("DATA_PROFILING") && x.Value.Equals("ENABLED"), cancellationToken) > 0;
}
