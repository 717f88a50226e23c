/*
 * Caches DataSetSourceOutput values under a parameter string, which GetCacheParameter builds from
 * a data set id and a user id.
 */
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Features.Widgets.Models;

namespace Brivitro.Persistence.Features.Visualizations.Cache;

public interface IWidgetDataSetMemoryCache : IParameterizedCache<DataSetSourceOutput>
{
    string GetCacheParameter(int datasetId, int userId);
}
