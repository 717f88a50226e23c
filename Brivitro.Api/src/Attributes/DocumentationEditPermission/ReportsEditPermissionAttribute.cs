/*
 * Guards report documentation edits by pairing the report permission service with the
 * DocumentationEdit role action in the base permission attribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class ReportsEditPermissionAttribute : BasePermissionAttribute
{
    public ReportsEditPermissionAttribute(IReportPermissionService reportPermissionService) : base(reportPermissionService, RoleActionType.RoleAction.DocumentationEdit)
    { }
}
