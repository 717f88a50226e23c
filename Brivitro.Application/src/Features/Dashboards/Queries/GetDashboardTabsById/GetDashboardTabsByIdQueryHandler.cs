/*
 * Answers the tabs-by-id query with two repository reads through the unit of work. The first reads
 * the dashboard projected with its tabs, and the second reads its parameters. The results are
 * merged into one DashboardTabsResponse, which is always returned as a success. The handler does
 * no existence check of its own; the paired validator rejects ids with no dashboard.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Dashboards.Models;
using Brivitro.Application.Features.Dashboards.Queries.GetDashboards;
using DashboardParameter = Brivitro.Persistence.Features.Dashboards.Models.DashboardParameter;

namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboardTabsById;

internal sealed class GetDashboardTabsByIdQueryHandler : IQueryRequestHandler<GetDashboardTabsByIdQuery, DashboardTabsResponse>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetDashboardTabsByIdQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<DashboardTabsResponse>> Handle(GetDashboardTabsByIdQuery request,
        CancellationToken cancellationToken)
    {
        // The type argument selects the DashboardWithTabsEntity projection, and the predicate
        // filters by id. Only the id, title, guid and tabs of the result are used.
        DashboardWithTabsEntity response = await _unitOfWork.DashboardsRepository.GetDashboardAsync<DashboardWithTabsEntity>(
            dashboard => dashboard.DashboardId == request.DashboardId,
            cancellationToken);
        
        // Parameters are read by a separate call keyed on the same id, not taken from the
        // dashboard projection.
        IList<DashboardParameter> parameters =
            await _unitOfWork.DashboardsRepository.GetDashboardParametersAsync(request.DashboardId, cancellationToken);

        return Result<DashboardTabsResponse>.Success(new DashboardTabsResponse(
            response.DashboardId,
            response.Title,
            response.Guid,
            response.Tabs,
            parameters));
    }
}
