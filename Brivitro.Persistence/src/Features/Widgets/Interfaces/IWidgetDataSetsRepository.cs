/*
 * Contract for fetching a widget's data set rows from a source with optional parameters.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Widgets.Models;

namespace Brivitro.Persistence.Features.Widgets.Interfaces;

public interface IWidgetDataSetsRepository
{
    /// <summary>
    /// WidgetDataSetsRepository runs source as SQL command text and turns parameters into
    /// SqlParameter objects.
    /// </summary>
    Task<DataSetSourceOutput> GetWidgetData(DashboardDataSetEntity dataSetEntity, IEnumerable<InputParameter>? parameters, string source, bool forceRefreshCache, CancellationToken cancellationToken = default);
}
