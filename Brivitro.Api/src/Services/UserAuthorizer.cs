/*
 * Decides whether a license may use the web. A null license is logged and rejected. Otherwise the
 * license service first gets a chance to create initial permissions for a first user, and only
 * then is web access permission checked.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Interfaces.Base;
using Microsoft.Extensions.Logging;

namespace Brivitro.Api.Services;

public class UserAuthorizer : IUserAuthorizer
{
    private readonly ILicenseService licenseService;

    private readonly ILogger<UserAuthorizer> logger;

    public UserAuthorizer( ILicenseService licenseService, ILogger<UserAuthorizer> logger)
    {
        this.licenseService = licenseService;
        this.logger = logger;
    }

    public async Task<bool> TryAuthorize(Licenses? license)
    {
        if (license is null)
        {
            logger.LogError("TryAuthorize failed, Reason=Empty license");
            return false;
        }

        // This runs before the check, so any permissions it creates are visible to
        // HasWebAccessPermissionAsync.
        await licenseService.TryCreateFirstUserInitialPermissionsAsync(license);
        bool isValid = await licenseService.HasWebAccessPermissionAsync(license.LicenseId);
        return isValid;
    }
}
