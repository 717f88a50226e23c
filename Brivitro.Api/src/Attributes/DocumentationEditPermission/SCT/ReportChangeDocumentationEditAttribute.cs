/*
 * Guards documentation edits on report changes by handing the report changes permission service
 * and DocumentationEdit to the SCT base attribute, which supplies the id.
 */
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.SCT;

public class ReportChangeDocumentationEditAttribute : SCTDocumentationEditAttribute
{
    public ReportChangeDocumentationEditAttribute(IReportChangesPermissionService reportChangesPermissionService) : base(reportChangesPermissionService, RoleActionType.RoleAction.DocumentationEdit) { }
}
