/*
 * Reads license data from the Configuration table, where each value is looked up by a fixed key.
 * GetLicensesDataAsync returns the raw rows directly. The offline license and the credentials are
 * each read through their own memory cache: a database query is wrapped in a factory, and the
 * factory is handed to the cache's GetOrCreateAsync. A missing row yields an empty string rather
 * than null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.AccountLicense.Cache;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Brivitro.Persistence.Features.AccountLicense
{
    public class LicensesRepository : ILicensesRepository
    {
        /// <summary>
        /// Configuration keys of the license rows. The same strings are used as cache keys by the
        /// license caches.
        /// </summary>
        public const string OFFLINE_LICENSE = "OFFLINE_LICENSE";
        public const string OFFLINE_LICENSE_NAME = "OFFLINE_LICENSE_NAME";
        public const string LICENSE_CREDENTIALS = "LICENSE_CREDENTIALS";

        private readonly RepositoryDbContext repositoryContext;
        private readonly IOfflineLicenseMemoryCache offlineLicenseMemoryCache;
        private readonly ILicenseCredentialsMemoryCache licenseCredentialsMemoryCache;
        private readonly ILogger<LicensesRepository> logger;

        public LicensesRepository(
            RepositoryDbContext repositoryContext,
            IOfflineLicenseMemoryCache offlineLicenseMemoryCache,
            ILicenseCredentialsMemoryCache licenseCredentialsMemoryCache,
            ILogger<LicensesRepository> logger)
        {
            this.repositoryContext = repositoryContext;
            this.offlineLicenseMemoryCache = offlineLicenseMemoryCache;
            this.licenseCredentialsMemoryCache = licenseCredentialsMemoryCache;
            this.logger = logger;
        }

        public async Task<IEnumerable<Configuration>> GetLicensesDataAsync(CancellationToken cancellationToken)
        {
            // Returns every row whose key is one of the three constants. No cache is involved, so
            // this always queries the database.
            var data = await repositoryContext.Configuration.Where(x => x.Key.Equals(OFFLINE_LICENSE_NAME) 
                || x.Key.Equals(OFFLINE_LICENSE) || x.Key.Equals(LICENSE_CREDENTIALS)).ToListAsync(cancellationToken);
            return data;
        }

        public Task<string> GetOfflineLicense(CancellationToken cancellationToken = default)
        {
            // The lambda runs only when the cache calls it. If several rows share the key,
            // FirstOrDefault picks one in no defined order.
            return offlineLicenseMemoryCache.GetOrCreateAsync(async () =>
            {
                logger.LogDebug("Getting offline license from database.");
                return await repositoryContext.Configuration.Where(x => x.Key.Equals(OFFLINE_LICENSE)).Select(x => x.Value).FirstOrDefaultAsync() ?? string.Empty;
            }, cancellationToken);
        }

        public Task<string> GetOnlineLicenseCredentialsAsync(CancellationToken cancellationToken = default)
        {
            // Same pattern as GetOfflineLicense, but it uses the credentials cache and the
            // LICENSE_CREDENTIALS row.
            return licenseCredentialsMemoryCache.GetOrCreateAsync(async () =>
            {
                logger.LogDebug("Getting online license credentials from database.");
                return await repositoryContext.Configuration.Where(x => x.Key.Equals(LICENSE_CREDENTIALS)).Select(x => x.Value).FirstOrDefaultAsync() ?? string.Empty;
            }, cancellationToken);
        }
    }
}
