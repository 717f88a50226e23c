/*
 * Guards column documentation edits by handing the base permission attribute a column permission
 * service and the DocumentationEdit role action.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class ColumnEditPermissionAttribute : BasePermissionAttribute
{
    public ColumnEditPermissionAttribute(IColumnPermissionService columnPermissionService) : base(columnPermissionService, RoleActionType.RoleAction.DocumentationEdit) { }
}
