/*
 * Contract for loading an offline license as a LicenseFileModel, with optional cancellation.
 */
using Brivitro.LicenseFile;

namespace Brivitro.AccountLicense.Interfaces
{
    public interface IOfflineLicensesService
    {
        Task<LicenseFileModel> GetOfflineLicenseAsync(CancellationToken cancellationToken = default);
    }
}
