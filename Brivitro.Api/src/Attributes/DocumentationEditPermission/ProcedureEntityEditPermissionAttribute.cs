/*
 * Guards procedure entity documentation edits by giving the base permission attribute the
 * procedure entity permission service and the DocumentationEdit role action.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class ProcedureEntityEditPermissionAttribute : BasePermissionAttribute
{
    public ProcedureEntityEditPermissionAttribute(IProcedureEntityPermissionService procedureFunctionPermissionService) : base(procedureFunctionPermissionService, RoleActionType.RoleAction.DocumentationEdit) { }
}
