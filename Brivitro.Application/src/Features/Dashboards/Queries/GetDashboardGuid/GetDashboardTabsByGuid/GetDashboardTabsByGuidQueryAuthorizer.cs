/*
 * Adds an Admin role requirement to the tabs query. The requirement applies only when the
 * dashboard found by the query's Guid carries the Admin dashboard role action. The stored
 * RoleAction string is compared with the enum's string form, so the match must be exact.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.Dashboards.Models;

namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboardGuid.GetDashboardTabsByGuid;

public class GetDashboardTabsByGuidQueryAuthorizer : PermissionAuthorizer<GetDashboardTabsByGuidQuery>
{
    public GetDashboardTabsByGuidQueryAuthorizer(IUnitOfWork unitOfWork)
    {
        Require().Role(RoleActionType.RoleAction.Admin)
            .WhenAsync(async (query, cancellationToken) =>
            {
                var getDashboardTabsByGuid = await unitOfWork.DashboardsRepository
                    .GetDashboardByGuidAsync(query.Guid, cancellationToken);

                var advancedRoleAction = DashboardRoleActionEnum.TypeToString(DashboardRoleActionEnum.DashboardRoleAction.Admin);

                return getDashboardTabsByGuid.RoleAction == advancedRoleAction;
            });
    }
}
