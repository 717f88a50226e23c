using Brivitro.MemoryCache.Base.Interfaces;
using TimeSpan = System.TimeSpan;

namespace Brivitro.Persistence.Features.Permissions.Cache;

/// <summary>
/// The cache that UsersInGroupMemoryCache fills (written from its callers).
/// </summary>
public interface IUsersInGroupMemoryCache : IParameterizedCache<IList<int>>
{
}
