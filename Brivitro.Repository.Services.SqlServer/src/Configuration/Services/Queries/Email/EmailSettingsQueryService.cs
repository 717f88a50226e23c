/*
 * Loads the single configuration row whose key is SMTP_EMAIL and leaves it to the caller to
 * interpret the raw entity. When no such row exists the result is null. If several rows share the
 * key, FirstOrDefaultAsync returns one of them, with no ordering applied.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries.Email;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries.Email;

public class EmailSettingsQueryService : IEmailSettingsQueryService
{
    private readonly RepositoryDbContext repositoryDbContext;

    public EmailSettingsQueryService(RepositoryDbContext repositoryDbContext)
    {
        this.repositoryDbContext = repositoryDbContext;
    }
    
    public async Task<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> GetConfiguration(CancellationToken ct)
    {
        return await repositoryDbContext
            .Configuration
            .FirstOrDefaultAsync(c => c.Key == "SMTP_EMAIL", ct);
    }
}
