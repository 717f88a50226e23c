/*
 * Reads one visualization by id in two forms: as a VisualizationEntity, with a refreshCache flag,
 * or as its DashboardsDatasets entity.
 */
using Brivitro.Persistence.Features.Widgets.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Widgets.Interfaces;

public interface IVisualizationsRepository
{
    Task<VisualizationEntity> GetByIdAsync(int visualizationId, bool refreshCache, CancellationToken cancellationToken = default);

    Task<DashboardsDatasets> GetVisualizationDataset(int visualizationId, CancellationToken cancellationToken = default);
}
