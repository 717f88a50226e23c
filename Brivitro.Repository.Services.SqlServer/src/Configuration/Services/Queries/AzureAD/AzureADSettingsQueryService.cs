/*
 * Reads the Azure AD authentication row from the configuration table.
 */
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries.AzureAD;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries.AzureAD;

public class AzureADSettingsQueryService : IAzureADSettingsQueryService
{
    private readonly RepositoryDbContext repositoryDbContext;

    public AzureADSettingsQueryService(RepositoryDbContext repositoryDbContext)
    {
        this.repositoryDbContext = repositoryDbContext;
    }

    /// <summary>
    /// Returns the first row whose key is exactly "AUTHENTICATION_AZURE_AD", or null when none
    /// exists. The Value is returned raw; it is the JSON that SecuritySettingsCommandService writes
    /// for this key.
    /// </summary>
    public async Task<Repository.EntityFrameworkModel.Models.Configuration?> GetConfiguration(CancellationToken ct)
    {
        var configuration = await repositoryDbContext.Configuration.FirstOrDefaultAsync(c => c.Key == "AUTHENTICATION_AZURE_AD", ct);

        return configuration;
    }
}
