/*
 * Dashboard queries for active users and top users over a chosen timeframe. Each returns its rows
 * inside a Result, and the cancellation token is optional.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Dashboards.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Dashboards.Interfaces;
public interface IDashboardsQueryService
{
    Task<Result<IEnumerable<ActiveUsers>>> GetActiveUsersAsync(DashboardTimeframeSelection dashboardTimeframeSelection, CancellationToken ct = default);
    Task<Result<IEnumerable<TopUsers>>> GetTopUsersAsync(DashboardTimeframeSelection dashboardTimeframeSelection, CancellationToken ct = default);
}
