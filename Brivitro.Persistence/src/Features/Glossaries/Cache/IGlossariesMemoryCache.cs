using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Glossaries.Cache;

/// <summary>
/// The cache that GlossariesMemoryCache fills (written from its callers).
/// </summary>
public interface IGlossariesMemoryCache : IBasicCache<IEnumerable<Databases>>
{
}
