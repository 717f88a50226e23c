/*
 * Loads the configuration row keyed AUTHENTICATION_GOOGLE and returns the entity as stored,
 * leaving its value to the caller. A missing row yields null. The same key is also among those
 * fetched by the security settings query.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries.Google;

public class GoogleSettingsQueryService : IGoogleSettingsQueryService
{
    private readonly RepositoryDbContext repositoryDbContext;

    public GoogleSettingsQueryService(RepositoryDbContext repositoryDbContext)
    {
        this.repositoryDbContext = repositoryDbContext;
    }

    public async Task<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> GetConfiguration(CancellationToken ct)
    {
        return await repositoryDbContext
            .Configuration
            .FirstOrDefaultAsync(c => c.Key == "AUTHENTICATION_GOOGLE", ct);
    }
}
