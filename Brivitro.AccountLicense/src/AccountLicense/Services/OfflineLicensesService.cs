/*
 * Loads the offline license stored as base64, decodes it to UTF-8 text and hands it to the license
 * file reader, then returns the model the reader builds.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Tools;
using Brivitro.Persistence.Features.AccountLicense;
using System.Text;
using Brivitro.LicenseFile;
using Brivitro.SharedExceptions;

namespace Brivitro.AccountLicense.Services
{
    public class OfflineLicensesService : IOfflineLicensesService
    {
        private ILicenseFileReader licenseFileReader;
        private ILicensesRepository offlineLicensesRepository;

        public OfflineLicensesService(ILicenseFileReader licenseFileReader, ILicensesRepository offlineLicensesRepository)
        {
            this.licenseFileReader = licenseFileReader;
            this.offlineLicensesRepository = offlineLicensesRepository;
        }

        public async Task<LicenseFileModel?> GetOfflineLicenseAsync(CancellationToken cancellationToken = default)
        {
            string? offlineLicenseContentInBase64 = await offlineLicensesRepository.GetOfflineLicense(cancellationToken);

            // A missing offline license is not an error: null tells callers there is no license.
            if(string.IsNullOrEmpty(offlineLicenseContentInBase64)) return null;

            offlineLicenseContentInBase64 = Base64Reader.TakeBase64Content(offlineLicenseContentInBase64);
            // Convert.FromBase64String throws FormatException if the extracted content is not
            // valid base64.
            byte[] offlineLicenseContentBytes = Convert.FromBase64String(offlineLicenseContentInBase64);
            var license = Encoding.UTF8.GetString(offlineLicenseContentBytes);

            if (!licenseFileReader.SetLicenseFileDataByContent(license))
            {
                throw new BrivitroInvalidValueException("Invalid license file content");
            }
            
            // The reader keeps the parsed model as state, so this read depends on the successful
            // Set call just above.
            return licenseFileReader.LicenseFileModel;
        }
    }
}
