/*
 * Guards documentation edits on parameter changes by handing the parameter changes permission
 * service and DocumentationEdit to the SCT base attribute, which supplies the id.
 */
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.SCT;

public class ParameterChangeDocumentationEditAttribute : SCTDocumentationEditAttribute
{
    public ParameterChangeDocumentationEditAttribute(IParameterChangesPermissionService parameterChangesPermissionSerivce) : base(parameterChangesPermissionSerivce, RoleActionType.RoleAction.DocumentationEdit) { }
}
