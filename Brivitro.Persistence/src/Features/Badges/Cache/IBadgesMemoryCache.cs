using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System;

namespace Brivitro.Persistence.Features.Badges.Cache;

/// <summary>
/// The cache that BadgesMemoryCache fills (written from its callers).
/// </summary>
public interface IBadgesMemoryCache : IBasicCache<IList<Brivitro.Repository.EntityFrameworkModel.Models.Badges>>
{
}
