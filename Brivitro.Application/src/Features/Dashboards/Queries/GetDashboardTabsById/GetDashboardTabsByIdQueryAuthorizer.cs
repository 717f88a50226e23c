/*
 * Ties an admin role requirement to the tabs-by-id query. The requirement is conditional: the
 * condition loads the requested dashboard and compares its role-action string with the dashboard
 * admin role action.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.Dashboards.Models;

namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboardTabsById;

public class GetDashboardTabsByIdQueryAuthorizer: PermissionAuthorizer<GetDashboardTabsByIdQuery>
{
    public GetDashboardTabsByIdQueryAuthorizer(IUnitOfWork unitOfWork)
    {
        Require()
            .Role(RoleActionType.RoleAction.Admin)
            .WhenAsync(async (query, cancellationToken) =>
            {
                Repository.EntityFrameworkModel.Models.Dashboards dashboard = await unitOfWork.DashboardsRepository.GetByIdAsync(query.DashboardId, cancellationToken);
                // The enum value is converted to its string form so it can be compared directly
                // with the dashboard's RoleAction string.
                string dashboardCorpRoleAction = DashboardRoleActionEnum.TypeToString(DashboardRoleActionEnum.DashboardRoleAction.Admin);

                return dashboard.RoleAction == dashboardCorpRoleAction;
            });
    }
}
