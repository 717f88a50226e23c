using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.AccountLicense;

public interface ILicensesRepository
{
    /// <summary>
    /// Returns the stored offline license text.
    /// </summary>
    Task<string> GetOfflineLicense(CancellationToken cancellationToken = default(CancellationToken));
    /// <summary>
    /// Returns stored credentials used for online license checks.
    /// </summary>
    Task<string> GetOnlineLicenseCredentialsAsync(CancellationToken cancellationToken = default(CancellationToken));
    /// <summary>
    /// License data is held as configuration rows.
    /// </summary>
    Task<IEnumerable<Configuration>> GetLicensesDataAsync(CancellationToken cancellationToken);
}
