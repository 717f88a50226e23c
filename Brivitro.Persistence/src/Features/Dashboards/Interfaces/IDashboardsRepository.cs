/*
 * Contract for dashboards on top of the generic IRepository. It covers active and top user
 * statistics for a chosen timeframe, listing and single lookup projected to TResult, lookup by
 * guid, a dashboard's parameters, and dashboards linked to an object.
 */
using Brivitro.Persistence.Features.Base;
using Sieve.Models;
using System.Linq.Expressions;
using Brivitro.Persistence.Features.Dashboards.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Dashboards.Interfaces;

public interface IDashboardsRepository : IRepository<Repository.EntityFrameworkModel.Models.Dashboards>
{
	Task<IEnumerable<ActiveUsers>> GetActiveUsersAsync(
		DashboardTimeframeSelection dashboardTimeframeSelection, CancellationToken cancellationToken = default);
	Task<IEnumerable<TopUsers>> GetTopUsersAsync(
		DashboardTimeframeSelection dashboardTimeframeSelection, CancellationToken cancellationToken = default);					
	/// <summary>
	/// The SieveModel carries the caller's filtering, sorting and paging for the list.
	/// </summary>
	Task<IEnumerable<TResult>> GetDashboardsAsync<TResult>(SieveModel sieveModel, CancellationToken cancellationToken = default);
	/// <summary>
	/// The filter is an expression tree over the dashboard entity, so a query provider can
	/// translate it instead of running it in memory.
	/// </summary>
	Task<TResult?> GetDashboardAsync<TResult>(Expression<Func<Repository.EntityFrameworkModel.Models.Dashboards, bool>> filter, CancellationToken cancellationToken = default);
	Task<Repository.EntityFrameworkModel.Models.Dashboards?> GetDashboardByGuidAsync(Guid guid, CancellationToken cancellationToken = default);
	Task<IList<DashboardParameter>> GetDashboardParametersAsync(int dashboardId, CancellationToken ct);
	Task<IEnumerable<ParametrizedDashboardEntity>> GetLinkedDashboardsAsync(int objectId, string objectType, CancellationToken cancellationToken = default);
}
