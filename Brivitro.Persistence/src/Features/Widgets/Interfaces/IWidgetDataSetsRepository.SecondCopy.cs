/*
 * Produces a DataSetSourceOutput for one dashboard data set from input parameters and a source
 * string; IWidgetDataSetMemoryCache caches this same output type.
 */
using Brivitro.Persistence.Features.Widgets.Models;

namespace Brivitro.Persistence.Features.Widgets.Interfaces;

public interface IWidgetDataSetsRepository
{
    Task<DataSetSourceOutput> GetWidgetData(
        DashboardDataSetEntity dataSetEntity,
        IEnumerable<InputParameter> parameters,
        string source,
        bool refreshCache,
        CancellationToken cancellationToken = default);
}
