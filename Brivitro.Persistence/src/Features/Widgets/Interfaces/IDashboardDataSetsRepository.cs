using Brivitro.Persistence.Features.Widgets.Models;
using System.Threading;
using Brivitro.UserContext.Features.RepositoryConnection;

namespace Brivitro.Persistence.Features.Widgets.Interfaces;

/// <summary>
/// Defines the contract (interface) for a repository that specifically handles the retrieval and mapping
/// of 'DashboardDataSetEntity' data from data source. This interface ensures a consistent
/// approach to accessing dashboard data across different parts of the application.
/// </summary>
public interface IDashboardDataSetsRepository
{
    /// <summary>
    /// Retrieves all dashboard data dataset asynchronously and projects them to `DashboardDataSetEntity` instances.
    /// </summary>
    /// <returns>
    /// A task that when completed returns an `IEnumerable<T>` of `DashboardDataSetEntity`, representing the entire set of dashboard data from the data source.
    /// </returns>
    Task<IEnumerable<DashboardDataSetEntity>> GetAllAsync(CancellationToken cancellationToken = default);
}
