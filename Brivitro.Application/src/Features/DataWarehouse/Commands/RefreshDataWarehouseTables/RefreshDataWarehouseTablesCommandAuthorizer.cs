/*
 * Requires the Admin role action to refresh the warehouse, but skips the check when
 * IBackgroundServiceContext reports that the request runs inside a background service.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Services;

namespace Brivitro.Application.Features.DataWarehouse.Commands.RefreshDataWarehouseTables;

public class RefreshDataWarehouseTablesCommandAuthorizer : PermissionAuthorizer<RefreshDataWarehouseTablesCommand>
{
    public RefreshDataWarehouseTablesCommandAuthorizer(IBackgroundServiceContext backgroundServiceContext)
    {
        Require()
            .Role(RoleActionType.RoleAction.Admin)
            .When(_ => !backgroundServiceContext.IsBackgroundService);
    }
}
