/*
 * Reads the stored license configuration entries and packs the offline license, its name and any
 * online credentials into one settings object.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Models;
using Brivitro.Persistence.Features.AccountLicense;
using Newtonsoft.Json;

namespace Brivitro.AccountLicense.Services
{
    public class LicenseSettingsService : ILicenseSettingsService
    {
        private readonly ILicensesRepository licensesRepository;

        public LicenseSettingsService(ILicensesRepository licensesRepository)
        {
            this.licensesRepository = licensesRepository;
        }

        public async Task<LicenseSettingsDTO> GetLicenseSettings(CancellationToken ct)
        {
            var configurations = await licensesRepository.GetLicensesDataAsync(ct);
            // Keys are matched by exact string equality. With duplicate keys the first entry wins,
            // and an absent key gives null, as for the two offline values below.
            var licenseCredentialsJson = configurations.FirstOrDefault(x => x.Key.Equals("LICENSE_CREDENTIALS"))?.Value;

            LicenseCredentialsDTO? licenseCredentials = null;
            
            // Credentials stay null when the entry is missing or empty, so JSON parsing runs only
            // on real content.
            if(!string.IsNullOrEmpty(licenseCredentialsJson))
            {
                licenseCredentials = JsonConvert.DeserializeObject<LicenseCredentialsDTO>(licenseCredentialsJson);
            }
            
            return new LicenseSettingsDTO()
            {
                LicenseName = configurations.FirstOrDefault(x => x.Key.Equals("OFFLINE_LICENSE_NAME"))?.Value,
                License = configurations.FirstOrDefault(x => x.Key.Equals("OFFLINE_LICENSE"))?.Value,
                LicenseCredentials = licenseCredentials
            };
        }
    }
}
