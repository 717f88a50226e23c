/*
 * Only callers with the Admin role action may read the warehouse refresh interval.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.DataWarehouse.Queries.GetRefreshWarehouseIntervalInSeconds;

public class GetRefreshWarehouseIntervalInSecondsQueryAuthorizer : PermissionAuthorizer<GetRefreshWarehouseIntervalInSecondsQuery>
{
    public GetRefreshWarehouseIntervalInSecondsQueryAuthorizer()
    {
        Require().Role(RoleActionType.RoleAction.Admin);
    }
}
