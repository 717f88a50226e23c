/*
 * Builds the tabs response for one dashboard from two repository reads. The first loads the
 * dashboard with its tabs, selected by Guid. The second loads its parameters by the DashboardId
 * taken from the first result, so the two reads must run in this order.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Dashboards.Models;

namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboardGuid.GetDashboardTabsByGuid;

internal sealed class GetDashboardTabsByGuidQueryHandler : IQueryRequestHandler<GetDashboardTabsByGuidQuery, DashboardTabsResponse>
{
    private IUnitOfWork unitOfWork;

    public GetDashboardTabsByGuidQueryHandler(IUnitOfWork unitOfWork) => this.unitOfWork = unitOfWork;

    public async Task<Result<DashboardTabsResponse>> Handle(GetDashboardTabsByGuidQuery request,
        CancellationToken cancellationToken)
    {
        var response = await unitOfWork.DashboardsRepository.GetDashboardAsync<DashboardWithTabsEntity>(
            dashboard => dashboard.Guid == request.Guid, cancellationToken);

        var dashboardParameters = await unitOfWork.DashboardsRepository.GetDashboardParametersAsync(response.DashboardId,
            cancellationToken);

        // The response copies the id, title, Guid and tabs from the loaded entity and adds the
        // parameters. It is wrapped in a success result with no further checks.
        var tabsResponse = new DashboardTabsResponse(
            response.DashboardId,
            response.Title,
            response.Guid,
            response.Tabs,
            dashboardParameters
        );

        return Result<DashboardTabsResponse>.Success(tabsResponse);
    }
}
