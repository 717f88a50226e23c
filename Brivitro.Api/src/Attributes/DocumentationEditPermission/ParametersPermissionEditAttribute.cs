/*
 * Guards parameter documentation edits by giving the base permission attribute the parameter
 * permission service and the DocumentationEdit role action.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class ParametersPermissionEditAttribute : BasePermissionAttribute
{
    public ParametersPermissionEditAttribute(IParameterPermissionService parameterPermissionService) : base(parameterPermissionService, RoleActionType.RoleAction.DocumentationEdit)
    { }
}
