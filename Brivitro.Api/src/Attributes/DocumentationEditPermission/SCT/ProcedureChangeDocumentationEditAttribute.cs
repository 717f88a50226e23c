/*
 * Guards documentation edits on procedure changes by handing the procedure changes permission
 * service and DocumentationEdit to the SCT base attribute, which supplies the id.
 */
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.SCT;

public class ProcedureChangeDocumentationEditAttribute : SCTDocumentationEditAttribute
{
    public ProcedureChangeDocumentationEditAttribute(IProcedureChangesPermissionService procedureChangesPermissionSerivce) : base(procedureChangesPermissionSerivce, RoleActionType.RoleAction.DocumentationEdit) { }
}
