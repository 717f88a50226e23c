/*
 * Reads authentication settings from a query service and maps them to either a summary DTO or a
 * detailed DTO, and saves new settings only after validating them. Validation fetches the base
 * settings and email settings from their own services and checks the request against them and
 * against the SAML name the caller passes in. The first rule that fails throws
 * BadRequestException, so nothing is saved.
 */
using Brivitro.Repository.Services.Exceptions;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.DTO.Authentication;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Services
{
    public class SecuritySettingsService : ISecuritySettingsService
    {
        private readonly ISecuritySettingsQueryService queryService;
        private readonly ISecuritySettingsCommandService commandService;
        private readonly ISecuritySettingsMapper securitySettingsMapper;
        private readonly IBasicSettingsService baseSettingsService;
        private readonly IEmailSettingsService emailSettingsService;

        public SecuritySettingsService(
            ISecuritySettingsQueryService systemSettingsQueryService,
            ISecuritySettingsCommandService systemSettingsCommandService,
            ISecuritySettingsMapper securitySettingsMapper,
            IBasicSettingsService baseSettingsService,
            IEmailSettingsService emailSettingsService)
        {
            this.queryService = systemSettingsQueryService;
            this.commandService = systemSettingsCommandService;
            this.securitySettingsMapper = securitySettingsMapper;
            this.baseSettingsService = baseSettingsService;
            this.emailSettingsService = emailSettingsService;
        }

        public async Task<AuthenticationDTO> GetAuthenticationSettings(CancellationToken cancellationToken)
        {
            var result = await queryService.GetAuthenticationSettings(cancellationToken);

            return securitySettingsMapper.MapToAuthenticationDTO(result);
        }

        /// <summary>
        /// Runs the same query as GetAuthenticationSettings; only the mapper method differs.
        /// </summary>
        public async Task<DetailedAuthenticationDTO> GetDetailedAuthenticationSettings(CancellationToken cancellationToken)
        {
            var result = await queryService.GetAuthenticationSettings(cancellationToken);

            return securitySettingsMapper.MapToDetailedAuthenticationDTO(result);
        }

        public async Task SaveSecuritySettings(PostAuthenticationDTO authenticationDTO, string samlName, CancellationToken cancellationToken)
        {
            // Must run before the save, because a BadRequestException thrown here means the
            // command service is never called.
            await ValidateCommand(authenticationDTO, samlName, cancellationToken);

            await commandService.SaveSecuritySettings(authenticationDTO, cancellationToken);
        }

        private async Task ValidateCommand(PostAuthenticationDTO command, string samlName, CancellationToken cancellationToken)
        {
            // The request is rejected only when all seven methods are explicitly false; a missing
            // section or a null flag makes its comparison false, so Windows = null with all the
            // others false still passes. RedirectSSO is not part of this check.
            if (command.Windows?.IsOptionEnabled == false &&
                command.AD?.IsOptionEnabled == false &&
                command.SQL?.IsOptionEnabled == false &&
                command.Google?.IsOptionEnabled == false &&
                command.AzureAD?.IsOptionEnabled == false &&
                command.SSO?.IsOptionEnabled == false &&
                command.Code?.IsOptionEnabled == false)
            {
                throw new BadRequestException($"You need to enable at least one login method");
            }

            // Base settings are fetched on every save, even when neither OAuth2 provider is
            // enabled; enabling Google or Azure AD while BaseUrl is null or empty fails.
            var baseSettings = await baseSettingsService.GetBaseSettings(cancellationToken);
            if ((command.Google?.IsOptionEnabled == true ||
                command.AzureAD?.IsOptionEnabled == true) &&
                string.IsNullOrEmpty(baseSettings.BaseUrl))
            {
                    throw new BadRequestException($"You need to define Brivitro Portal URL");
            }

            // Email settings are also fetched on every save; enabling Code requires them not to be
            // reported incomplete by IsConfigurationIncomplete.
            var emailSettings = await emailSettingsService.GetEmailSettings(cancellationToken);
            if (command.Code?.IsOptionEnabled == true &&
                emailSettings.IsConfigurationIncomplete())
            {
                throw new BadRequestException($"Please configure SMTP before saving");
            }

            // Enabling SSO needs a non-empty samlName from the caller, since the request itself
            // carries no SAML data.
            if (command.SSO?.IsOptionEnabled == true &&
                string.IsNullOrEmpty(samlName))
            {
                throw new BadRequestException($"Please configure SAML before saving");
            }
        }
    }
}
