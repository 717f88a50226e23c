/*
 * Serves dashboard statistics by passing a timeframe selection straight to the dashboards
 * repository, reached through the unit of work, and wrapping whatever it returns in a successful
 * Result.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.Dashboards.Interfaces;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Dashboards.Models;

namespace Brivitro.Application.Features.Dashboards.Services;

public class DashboardsQueryService : IDashboardsQueryService
{
    private readonly IUnitOfWork _unitOfWork;

    public DashboardsQueryService(Brivitro.Persistence.IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Neither method builds a failed Result; an exception from the repository propagates to the
    /// caller instead of becoming a failure.
    /// </summary>
    public async Task<Result<IEnumerable<ActiveUsers>>> GetActiveUsersAsync(DashboardTimeframeSelection dashboardTimeframeSelection, CancellationToken ct = default)
    {
        return Result<IEnumerable<ActiveUsers>>.Success(await _unitOfWork.DashboardsRepository.GetActiveUsersAsync(dashboardTimeframeSelection, ct));
    }

    public async Task<Result<IEnumerable<TopUsers>>> GetTopUsersAsync(DashboardTimeframeSelection dashboardTimeframeSelection, CancellationToken ct = default)
    {
        return Result<IEnumerable<TopUsers>>.Success(await _unitOfWork.DashboardsRepository.GetTopUsersAsync(dashboardTimeframeSelection, ct));
    }
}
