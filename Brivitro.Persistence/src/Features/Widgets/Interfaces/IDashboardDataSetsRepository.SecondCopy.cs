/*
 * Returns dashboard data set entities with no filter argument; this is the entity type that
 * IWidgetDataSetsRepository.GetWidgetData accepts.
 */
using Brivitro.Persistence.Features.Widgets.Models;

namespace Brivitro.Persistence.Features.Widgets.Interfaces;

public interface IDashboardDataSetsRepository
{
    Task<IEnumerable<DashboardDataSetEntity>> GetAllAsync(CancellationToken cancellationToken = default);
}
