using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Models;

namespace Brivitro.Persistence.Features.Workflows.Cache.Interfaces;

/// <summary>
/// Caches asset counts per workflow status, keyed by the StewardHub root nodes and the user.
/// </summary>
public interface IWorkflowAssetsInStatusCountCache :
    IParameterizedCache<RefreshableCollectionResponse<GetAssetsInStatusCountResponse>>
{
    /// <summary>
    /// Gets a pair of unique parameters for caching purposes.
    /// </summary>
    /// <param name="stewardHubRootNodes">Serialized list of StewardHub root nodes.</param>
    /// <param name="userId">User identifier.</param>
    /// <returns>A cache entry parameter.</returns>
    string GetCacheParameter(string stewardHubRootNodes, int userId);
}
