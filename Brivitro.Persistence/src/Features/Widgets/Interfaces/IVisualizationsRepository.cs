/*
 * Contract for loading a visualization by id and the data set linked to a visualization.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Widgets.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Widgets.Interfaces;
public interface IVisualizationsRepository
{
    /// <summary>
    /// The nullable results leave the not-found case to the caller.
    /// </summary>
    Task<VisualizationEntity?> GetByIdAsync(int visualizationId, bool refreshCache, CancellationToken cancellationToken = default);
    Task<DashboardsDatasets?> GetVisualizationDataset(int visualizationId, CancellationToken cancellationToken = default);
}
