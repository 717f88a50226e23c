/*
 * Requires the ScriptsView role action on a table entity before its script endpoints run, checked
 * through the table entity permission service handed to the base attribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.ScriptsViewPermission;

public class TableEntityScriptsViewPermissionAttribute : BasePermissionAttribute
{
    public TableEntityScriptsViewPermissionAttribute(ITableEntityPermissionService tableEntityPermissionService)
        : base(tableEntityPermissionService, new[]
        {
            RoleActionType.RoleAction.ScriptsView,
            RoleActionType.RoleAction.ScriptsView
        })
    {
    }
}
