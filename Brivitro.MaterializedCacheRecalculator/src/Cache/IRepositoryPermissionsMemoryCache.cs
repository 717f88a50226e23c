using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.MaterializedCacheRecalculator.Cache;

/// <summary>
/// The repository-wide permissions of each user (a row of cache_permissions_repository_full), keyed by user id.
/// </summary>
public interface IRepositoryPermissionsMemoryCache : IParameterizedCache<IPermissionsFull>
{
}
