/*
 * Serves basic configuration settings by splitting reads from writes. Reads go through the query
 * service and are turned into results by the mappers, while saves hand the caller's DTO unchanged
 * to the command service. The class holds no state beyond these two injected services, so calls
 * can come in any order.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Configuration.Tools;

namespace Brivitro.Repository.Services.Features.Configuration.Services
{
    public class BasicSettingsService : IBasicSettingsService
    {
        private readonly IBaseSettingsCommandService commandService;
        private readonly IBasicSettingsQueryService queryService;

        public BasicSettingsService(IBaseSettingsCommandService commandService, IBasicSettingsQueryService queryService)
        {
            this.commandService = commandService;
            this.queryService = queryService;
        }

        public async Task<BasicSettingsDTO> GetBaseSettings(CancellationToken cancellationToken)
        {
            var configurations = await queryService.GetBasicSettings(cancellationToken);
            return BasicSettingsMapper.MapToDTO(configurations);
        }

        /// <summary>
        /// This resolves to the single-configuration MapToBoolean overload. A missing row or a
        /// blank value therefore reports tracking as on, and otherwise only the exact text ENABLED
        /// counts as on.
        /// </summary>
        public async Task<bool> GetWebTrackinEnabled(CancellationToken cancellationToken)
        {
            var configurations = await queryService.GetWebTrackingConfig(cancellationToken);
            return ConfigurationHelper.MapToBoolean(configurations);
        }

        public async Task SaveBaseSettings(BasicSettingsDTO settingsDTO, CancellationToken ct)
        {
            await commandService.SaveBaseSettingsAsync(settingsDTO, ct);
        }

        public async Task SavePortalUrl(PortalUrlDTO portalUrlDTO, CancellationToken ct)
        {
            await commandService.SavePortalUrlAsync(portalUrlDTO, ct);
        }
    }
}
