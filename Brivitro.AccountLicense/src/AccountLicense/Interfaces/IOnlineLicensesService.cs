/*
 * Contract for fetching an online license as a LicenseFileModel from caller-supplied
 * LicenseCredentialsDTO credentials.
 */
using Brivitro.AccountLicense.Models;
using Brivitro.LicenseFile;

namespace Brivitro.AccountLicense.Interfaces
{
    public interface IOnlineLicensesService
    {
        Task<LicenseFileModel> GetOnlineLicenseAsync(LicenseCredentialsDTO credentialsDTO, CancellationToken cancellationToken = default);
    }
}
