/*
 * Saves API settings by mapping the incoming DTO to configuration rows and passing them to the
 * shared save routine. The mapper's filter chooses which stored rows count as API settings, so
 * only those rows can be updated or removed.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Configuration.Tools;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Commands;

public class ApiSettingsCommandService : BaseSettingsCommandService, IApiSettingsCommandService
{
    public ApiSettingsCommandService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public Task SaveApiSettings(ApiSettingsDTO apiSettingsDTO, CancellationToken ct)
    {
        var configToUpdate = ApiSettingsMapper.MapToModel(apiSettingsDTO);

        // The rows are added to the context and committed by the returned task, so the caller must
        // await it for the save to happen.
        return SaveSettings(configToUpdate, ApiSettingsMapper.ApiSettingsFilter, ct);
    }
}
