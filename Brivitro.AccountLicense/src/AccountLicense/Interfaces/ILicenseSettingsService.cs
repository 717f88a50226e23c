/*
 * Contract for reading license settings as a LicenseSettingsDTO, with a cancellation token.
 */
using Brivitro.AccountLicense.Models;

namespace Brivitro.AccountLicense.Interfaces
{
    public interface ILicenseSettingsService
    {
        public Task<LicenseSettingsDTO> GetLicenseSettings(CancellationToken cancellationToken);
    }
}
