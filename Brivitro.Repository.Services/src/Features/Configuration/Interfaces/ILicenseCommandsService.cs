/*
 * Two asynchronous saves for license settings, online and offline, both taking a
 * LicenseSettingsDTO and no cancellation token.
 */
using Brivitro.AccountLicense.Models;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces
{
    public interface ILicenseCommandsService
    {
        Task SaveOnlineLicenseAsync(LicenseSettingsDTO licenseSettingsDto);
        Task SaveOfflineLicenseAsync(LicenseSettingsDTO licenseSettingsDto);
    }
}
