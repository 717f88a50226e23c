/*
 * An ASP.NET Core controller under api/system-settings that reads and writes system-wide settings:
 * authentication, email and SMTP, API access, basic settings and portal URL, customization, and
 * licensing. It also offers two cache maintenance actions. Nearly every action hands its work to
 * one injected service, returning that service's result with 200 or answering 204 after a write.
 * The class-level Authorize demands a signed-in caller except where an action carries
 * AllowAnonymous. Most actions also add AdminAttribute through ServiceFilter, so that filter is
 * resolved from dependency injection on each request. The only shared state is the injected
 * services and the SAML client options captured at construction.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Attributes.Admin;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Services.Interfaces;
using Brivitro.Api.Settings;
using Brivitro.CommonModels.Models.Features.Settings;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.DTO.Authentication;
using Brivitro.Repository.Services.Features.Configuration.DTO.Email;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries;
using Brivitro.AccountLicense.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Brivitro.AccountLicense.Models;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Persistence.Features.Permissions.Cache;
using Brivitro.MemoryCache.Base.Interfaces;
using ControllerBase = Brivitro.Api.Controllers.Api.Base.ControllerBase;

namespace Brivitro.Api.Controllers.Api.Systems
{
    /// <summary>
    /// Authorize here covers every action unless the action is marked AllowAnonymous.
    /// ControllerBase resolves through the alias among the usings to the project's own base class,
    /// which supplies OkWithSanitization.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/system-settings")]
    public class SystemSettingsController : ControllerBase
    {
        private readonly ISecuritySettingsService securitySettingsService;
        private readonly IApiSettingsCommandService apiSettingsCommandService;
        private readonly IApiSettingsQueryService apiSettingsQueryService;
        private readonly IEmailSettingsService emailSettingsService;
        private readonly IPermissionRecalculationService permissionRecalculationService;
        private readonly IUsersInGlobalRoleMemoryCache usersInGlobalRoleMemoryCache;
        private readonly IUsersSessionsService usersSessionsService;
        private readonly IBasicSettingsService baseSettingsService;
        private readonly ICustomizationSettingsCommandService customizationSettingsCommandService;
        private readonly ICustomizationSettingsQueryService customizationSettingsQueryService;
        private readonly ILicenseCommandsService licenseSettingsCommandService;
        private readonly ILicenseSettingsService licenseSettingsService;
        private readonly ICacheStorage cacheStorage;
        /// <summary>
        /// Holds the SAML client options object taken at construction. Only its DisplayName is
        /// read, and only when security settings are saved.
        /// </summary>
        private readonly Saml2Client idPConfig;

        public SystemSettingsController(
            IBasicSettingsService baseSettingsService,
            ISecuritySettingsService securitySettingsService,
            IApiSettingsCommandService apiSettingsCommandService,
            IApiSettingsQueryService apiSettingsQueryService,
            IUsersSessionsService usersSessionsService,
            ICustomizationSettingsCommandService customizationSettingsCommandService,
            ICustomizationSettingsQueryService customizationSettingsQueryService,
            ILicenseCommandsService licenseSettingsCommandService,
            ILicenseSettingsService licenseSettingsService,
            IOptions<Saml2Client> saml2ClientConfigAccessor,
            IEmailSettingsService emailSettingsService,
            IPermissionRecalculationService permissionRecalculationService,
            IUsersInGlobalRoleMemoryCache usersInGlobalRoleMemoryCache,
            ICacheStorage cacheStorage
        )
        {
            this.securitySettingsService = securitySettingsService;
            this.apiSettingsCommandService = apiSettingsCommandService;
            this.apiSettingsQueryService = apiSettingsQueryService;
            this.usersSessionsService = usersSessionsService;
            this.baseSettingsService = baseSettingsService;
            this.customizationSettingsCommandService = customizationSettingsCommandService;
            this.customizationSettingsQueryService = customizationSettingsQueryService;
            // Reading Value once here means this controller instance keeps the options object it
            // got from the options accessor.
            idPConfig = saml2ClientConfigAccessor.Value;
            this.emailSettingsService = emailSettingsService;
            this.permissionRecalculationService = permissionRecalculationService;
            this.usersInGlobalRoleMemoryCache = usersInGlobalRoleMemoryCache;
            this.licenseSettingsCommandService = licenseSettingsCommandService;
            this.licenseSettingsService = licenseSettingsService;
            this.cacheStorage = cacheStorage;
        }

        /// <summary>
        /// Readable without signing in, so unauthenticated callers can fetch the authentication
        /// settings. The detailed variant at loginConfigurations requires an authenticated caller
        /// and the AdminAttribute filter.
        /// </summary>
        [AllowAnonymous]
        [HttpGet("security")]
        public async Task<IActionResult> GetLoginMethods(CancellationToken cancellationToken)
        {
            var result = await securitySettingsService.GetAuthenticationSettings(cancellationToken);
            return Ok(result);
        }

        [HttpPost("security")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> PostSecuritySettings(PostAuthenticationDTO authenticationDto, CancellationToken cancellationToken)
        {
            // The null-conditional access passes a null display name when no SAML client object is
            // present, rather than throwing.
            await securitySettingsService.SaveSecuritySettings(authenticationDto, idPConfig?.DisplayName, cancellationToken);
            return NoContent();
        }

        [HttpGet("loginConfigurations")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> GetLoginMethodsWithDetails(CancellationToken cancellationToken)
        {
            // Same security service as the anonymous GET, but it calls the detailed query, which
            // is why this route adds the admin filter.
            var result = await securitySettingsService.GetDetailedAuthenticationSettings(cancellationToken);
            return Ok(result);
        }

        [HttpGet("email")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> GetEmailSettings(CancellationToken cancellationToken)
        {
            var result = await emailSettingsService.GetEmailSettings(cancellationToken);
            return Ok(result);
        }

        [HttpGet("smtp-configured")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> IsSmtpConfigured(CancellationToken cancellationToken)
        {
            // The service's answer is returned as the 200 body, so callers can check SMTP
            // configuration without loading the full email settings.
            var result = await emailSettingsService.IsSmtpConfigured(cancellationToken);
            return Ok(result);
        }

        [HttpPost("email")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> PostEmailSettings(EmailSettingsDTO emailSettingsDto, CancellationToken cancellationToken)
        {
            await emailSettingsService.SaveEmailSettings(emailSettingsDto, cancellationToken);
            return NoContent();
        }

        [HttpGet("api")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> GetApiSettings(CancellationToken cancellationToken)
        {
            var result = await apiSettingsQueryService.GetApiSettings(cancellationToken);

            return Ok(result);
        }

        [HttpPost("api")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> PostApiSettings(ApiSettingsDTO apiSettingsDto, CancellationToken cancellationToken)
        {
            await apiSettingsCommandService.SaveApiSettings(apiSettingsDto, cancellationToken);
            return NoContent();
        }

        /// <summary>
        /// A GET that produces a new value: each call asks the session service for an API client
        /// token and returns it as the body. Nothing is stored by this controller.
        /// </summary>
        [HttpGet("generate-api-token")]
        [ServiceFilter(typeof(AdminAttribute))]
        public IActionResult GenerateApiToken()
        {
            string apiToken = usersSessionsService.GetApiClientToken();
            return Ok(apiToken);
        }

        /// <summary>
        /// AllowAnonymous lifts the class-level Authorize requirement for this route. The
        /// AdminAttribute service filter is still added to the pipeline, so whether a caller gets
        /// through depends on that filter.
        /// </summary>
        [AllowAnonymous]
        [HttpGet("basic")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<ActionResult<BasicSettingsDTO>> GetBasicSettings(CancellationToken cancellationToken)
        {
            var result = await baseSettingsService.GetBaseSettings(cancellationToken);
            return Ok(result);
        }

        [AllowAnonymous]
        [HttpGet("web-tracking")]
        public async Task<ActionResult<bool>> GetWebTrackingEnabled(CancellationToken cancellationToken)
        {
            // Anonymous and free of the admin filter, so any caller can read the web tracking flag
            // from the basic settings service.
            var result = await baseSettingsService.GetWebTrackinEnabled(cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// Because of ApiController, a missing body fails the Required validation and returns an
        /// automatic 400 before SavePortalUrl is called.
        /// </summary>
        [HttpPost("portalURL")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> PostPortalUrl([Required] PortalUrlDTO portalUrlDto, CancellationToken cancellationToken)
        {
            await baseSettingsService.SavePortalUrl(portalUrlDto, cancellationToken);
            return NoContent();
        }

        [HttpPost("basic")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> PostBasicSettings(BasicSettingsDTO settingsDto, CancellationToken cancellationToken)
        {
            await baseSettingsService.SaveBaseSettings(settingsDto, cancellationToken);
            return NoContent();
        }

        /// <summary>
        /// Anonymous. It returns the timestamp reported by the customization query service as the
        /// 200 body.
        /// </summary>
        [AllowAnonymous]
        [HttpGet("customization-image-last-modification")]
        public async Task<ActionResult<DateTime>> GetCustomizationImageLastModification(CancellationToken cancellationToken)
        {
            var result = await customizationSettingsQueryService.GetCustomizationImageLastModification(cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// The query flag binds to false when it is absent from the URL. The result goes through
        /// OkWithSanitization instead of Ok, the only action in this controller that does so.
        /// </summary>
        [AllowAnonymous]
        [HttpGet("customization")]
        public async Task<IActionResult> GetCustomizationSettings(CancellationToken cancellationToken, [FromQuery] bool isBackgroundImageSavedInStorage)
        {
            var result = await customizationSettingsQueryService.GetCustomizationSettings(cancellationToken, isBackgroundImageSavedInStorage);
            return OkWithSanitization(result);
        }

        [HttpPost("customization")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> PostCustomizationSettings(CustomizationSettingsDTO customizationSettingsDto, CancellationToken cancellationToken)
        {
            await customizationSettingsCommandService.SaveCustomizationSettings(customizationSettingsDto, cancellationToken);
            return NoContent();
        }

        /// <summary>
        /// The action-level Authorize repeats the class-level requirement, so this route needs both
        /// an authenticated caller and the admin filter.
        /// </summary>
        [HttpGet("license")]
        [Authorize]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> GetLicense(CancellationToken cancellationToken)
        {
            var result = await licenseSettingsService.GetLicenseSettings(cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// Online and offline license uploads take the same DTO from the body and differ only in
        /// which license command method they call. No cancellation token reaches the service.
        /// </summary>
        [HttpPost("online-license")]
        [Authorize]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> PostOnlineLicense([FromBody] LicenseSettingsDTO licenseDto)
        {
            await licenseSettingsCommandService.SaveOnlineLicenseAsync(licenseDto);
            return NoContent();
        }

        [HttpPost("offline-license")]
        [Authorize]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> PostOfflineLicense([FromBody] LicenseSettingsDTO licenseDto)
        {
            await licenseSettingsCommandService.SaveOfflineLicenseAsync(licenseDto);
            return NoContent();
        }

        [HttpPost("refresh-permissions-cache")]
        [Authorize]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> RefreshPermissionsCache()
        {
            // The recalculation is awaited before the in-memory global-role cache is cleared, so
            // the cache empties only after recalculation finishes. If RecalculateAll throws, the
            // clear is skipped and the old cache entries remain.
            await permissionRecalculationService.RecalculateAll();
            usersInGlobalRoleMemoryCache.Clear();
            // Returns 200 with no body, unlike the write actions, which answer 204.
            return Ok();
        }

        [HttpPost("refresh-memory-cache")]
        [Authorize]
        [ServiceFilter(typeof(AdminAttribute))]
        public IActionResult InvalidateAllMemoryCache()
        {
            // Clears everything held by the cache storage in one synchronous call. Unlike the
            // permission refresh, it triggers no recalculation.
            cacheStorage.ClearAll();
            return Ok();
        }
    }
}
