/*
 * Saves the basic settings group and, separately, the portal URL, which is stored as its own
 * configuration row. Both paths build configuration rows and hand them to the shared save routine,
 * each with a filter that limits which stored rows it may change.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Configuration.Tools;
using System.Linq.Expressions;
using Configuration = Brivitro.Repository.EntityFrameworkModel.Models.Configuration;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Commands;

public class BasicSettingsCommandService : BaseSettingsCommandService, IBaseSettingsCommandService
{
    /// <summary>
    /// Configuration key under which the portal URL is stored.
    /// </summary>
    public const string WEB_CATALOG_URL = "WEB_CATALOG_URL";

    public BasicSettingsCommandService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public Task SaveBaseSettingsAsync(BasicSettingsDTO basicSettingsDTO, CancellationToken ct)
    {
        var configToUpdate = BasicSettingsMapper.MapToModel(basicSettingsDTO);

        return SaveSettings(configToUpdate, BasicSettingsMapper.BasicSettingsFilter, ct);
    }

    public Task SavePortalUrlAsync(PortalUrlDTO portalUrlDTO, CancellationToken ct)
    {
        // The URL goes through UrlHelper.ValidateUrl before it is wrapped in a configuration row.
        var webCatalogUrlConfiguration = ConfigurationHelper.CreateConfiguration(WEB_CATALOG_URL, UrlHelper.ValidateUrl(portalUrlDTO.PortalUrl), false);

        // This filter selects only the WEB_CATALOG_URL row, so other settings are untouched. If
        // the created row's Value is null, the shared routine deletes the stored row instead of
        // updating it.
        return SaveSettings(new[] { webCatalogUrlConfiguration }, config => config.Key.Equals(WEB_CATALOG_URL), ct);
    }
}
