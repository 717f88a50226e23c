/*
 * Returns the account's license file model. It uses the online source when the stored credentials
 * are usable and the offline license otherwise. Credentials come from the repository as JSON and
 * are deserialized and checked before the online service is called.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Models;
using Brivitro.Persistence.Features.AccountLicense;
using Brivitro.LicenseFile;
using Newtonsoft.Json;

namespace Brivitro.AccountLicense.Services
{
    public class AccountLicensesService : IAccountLicensesService
    {
        private readonly ILicensesRepository licensesRepository;
        private readonly IOfflineLicensesService offlineLicensesService;
        private readonly IOnlineLicensesService onlineLicensesService;

        public AccountLicensesService(ILicensesRepository licensesRepository,
            IOfflineLicensesService offlineLicensesService, IOnlineLicensesService onlineLicensesService)
        {
            this.licensesRepository = licensesRepository;
            this.offlineLicensesService = offlineLicensesService;
            this.onlineLicensesService = onlineLicensesService;
        }

        public async Task<LicenseFileModel?> GetLicenseAsync(CancellationToken cancellationToken = default)
        {
            string? licenseCredentialsJson = await licensesRepository.GetOnlineLicenseCredentialsAsync(cancellationToken);

            // With no stored credentials, the offline license is the only source.
            if(string.IsNullOrEmpty(licenseCredentialsJson)) return await offlineLicensesService.GetOfflineLicenseAsync(cancellationToken);

            // A JSON literal null yields null here and falls to the offline path below; malformed
            // JSON throws from Newtonsoft and is not caught.
            var licenseCredentials = JsonConvert.DeserializeObject<LicenseCredentialsDTO>(licenseCredentialsJson);

            if (!ValidateOnlineLicenseCredentials(licenseCredentials))
            {
                return await offlineLicensesService.GetOfflineLicenseAsync(cancellationToken);
            }

            // The null-forgiving operator holds because validation has already rejected null
            // credentials.
            return await onlineLicensesService.GetOnlineLicenseAsync(licenseCredentials!, cancellationToken);
        }

        /// <summary>
        /// Usable credentials need a non-empty SubscriptionToken and a non-null AccountId; anything
        /// else sends GetLicenseAsync to the offline path.
        /// </summary>
        private bool ValidateOnlineLicenseCredentials(LicenseCredentialsDTO? credentials)
        {
            return credentials is not null
                && !string.IsNullOrEmpty(credentials.SubscriptionToken)
                && credentials.AccountId is not null;
        }
    }
}
