/*
 * Reads the API-related configuration rows from the repository database and turns them into one
 * settings object. ApiSettingsMapper supplies both the row filter and the mapping, so which rows
 * are read and how they are mapped are defined in one place. The service only runs the filtered
 * query and passes the list on.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Configuration.Tools;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries;

public class ApiSettingsQueryService : IApiSettingsQueryService
{
    private readonly RepositoryDbContext repositoryContext;

    public ApiSettingsQueryService(RepositoryDbContext repositoryContext)
    {
        this.repositoryContext = repositoryContext;
    }

    public async Task<ApiSettingsDTO> GetApiSettings(CancellationToken ct)
    {
        // The filter runs in the database, so only the matching rows are loaded before mapping.
        var settings = await repositoryContext.Configuration
            .Where(ApiSettingsMapper.ApiSettingsFilter)
            .ToListAsync(ct);

        return ApiSettingsMapper.MapToDTO(settings);
    }
}
