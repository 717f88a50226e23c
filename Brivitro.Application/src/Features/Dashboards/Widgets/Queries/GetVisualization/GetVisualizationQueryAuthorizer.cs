/*
 * Makes the Admin role a condition for a visualization request only when the requested widget's
 * data set carries the dashboard admin role action.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.Dashboards.Models;
using System.Threading;

namespace Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization;

public class GetVisualizationQueryAuthorizer : PermissionAuthorizer<GetVisualizationQuery>
{
    public GetVisualizationQueryAuthorizer(IUnitOfWork unitOfWork)
    {
        Require()
            .Role(RoleActionType.RoleAction.Admin)
            .WhenAsync(async (GetVisualizationQuery query, CancellationToken cancellationToken) =>
            {
                // Loads the widget by id to read its data set's role action, passing the request's
                // refresh flag as the second argument.
                var widgetProperties = await unitOfWork.VisualizationsRepository.GetByIdAsync(query.Id, query.RefreshCache);
                // The data set's role action is stored as a string, so the enum value is converted
                // to its string form before the comparison.
                var dashboardAccessType = DashboardRoleActionEnum.TypeToString(DashboardRoleActionEnum.DashboardRoleAction.Admin);
                // A missing widget needs no role here; the handler answers it as not found.
                return widgetProperties?.DataSet?.RoleAction == dashboardAccessType;
            });
    }
}
