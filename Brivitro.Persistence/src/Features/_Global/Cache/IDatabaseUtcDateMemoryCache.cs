using Brivitro.MemoryCache.Base.Interfaces;
using System;

namespace Brivitro.Persistence.Features._Global.Cache;

/// <summary>
/// The cache that DatabaseUtcDateMemoryCache fills (written from its callers).
/// </summary>
public interface IDatabaseUtcDateMemoryCache : IBasicCache<TimeSpan>
{
}
