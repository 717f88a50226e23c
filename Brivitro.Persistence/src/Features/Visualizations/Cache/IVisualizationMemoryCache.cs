using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Features.Widgets.Models;
using System;

namespace Brivitro.Persistence.Features.Visualizations.Cache;

/// <summary>
/// The cache that VisualizationMemoryCache fills (written from its callers).
/// </summary>
public interface IVisualizationMemoryCache : IParameterizedCache<VisualizationEntity>
{
}
