/*
 * Contract for fetching a license as a LicenseFileModel, with optional cancellation.
 */
using Brivitro.LicenseFile;

namespace Brivitro.AccountLicense.Interfaces
{
    public interface IAccountLicensesService
    {
        Task<LicenseFileModel> GetLicenseAsync(CancellationToken cancellationToken = default);
    }
}
