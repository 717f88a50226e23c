/*
 * Lists recent activity and frequently visited assets from a SieveModel. Each list method is
 * paired with a count method that takes the same kind of SieveModel.
 */
using Brivitro.Persistence.Features.PortalActivity.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Sieve.Models;

namespace Brivitro.Persistence.Features.PortalActivity.Interfaces;

public interface IPortalActivityRepository
{
    /// <summary>
    /// The list methods let callers omit the token, but both count methods require one.
    /// </summary>
    Task<IReadOnlyList<PortalActivityAsset>> GetRecentActivity(SieveModel sieveModel, CancellationToken cancellationToken = default);
    Task<int> GetRecentActivityCount(SieveModel sieveModel, CancellationToken cancellationToken);
    Task<IReadOnlyList<BaseAssetModel>> GetFrequentlyVisited(SieveModel sieveModel, CancellationToken cancellationToken = default);
    Task<int> GetFrequentlyVisitedCount(SieveModel sieveModel, CancellationToken cancellationToken);
}
