/*
 * Answers the dashboards list query by passing the whole request, with its Sieve filter, sort and
 * paging values, to the repository. The returned dashboard entities are wrapped as a successful
 * DashboardsResponse.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Dashboards.Models;

namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboards;

internal sealed class GetDashboardsQueryHandler : IQueryRequestHandler<GetDashboardsQuery, DashboardsResponse>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetDashboardsQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<DashboardsResponse>> Handle(GetDashboardsQuery request,
        CancellationToken cancellationToken)
    {
        // The type argument selects the DashboardEntity projection for each returned dashboard.
        var response = await _unitOfWork.DashboardsRepository.GetDashboardsAsync<DashboardEntity>(request, cancellationToken);
        return Result<DashboardsResponse>.Success(new DashboardsResponse(response));
    }
}
