/*
 * Guards table entity documentation edits by giving the base permission attribute the table entity
 * permission service and the DocumentationEdit role action.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class TableEntityEditPermissionAttribute : BasePermissionAttribute
{
    public TableEntityEditPermissionAttribute(ITableEntityPermissionService tableViewStructurePermissionService) : base(tableViewStructurePermissionService, RoleActionType.RoleAction.DocumentationEdit) { }
}
