using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.DataSources.Cache;

/// <summary>
/// The cache that DatabasesMemoryCache fills (written from its callers).
/// </summary>
public interface IDatabasesMemoryCache : IBasicCache<IEnumerable<Databases>>
{
}
