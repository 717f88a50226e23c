/*
 * Requires the DocumentationView role action on a column, handing the column permission service
 * and that action to the base permission attribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Api.Attributes.DocumentationViewPermission;

public class ColumnPermissionViewAttribute : BasePermissionAttribute
{
    public ColumnPermissionViewAttribute(IColumnPermissionService columnPermissionService)
        : base(columnPermissionService, RoleAction.DocumentationView)
    {
    }
}
