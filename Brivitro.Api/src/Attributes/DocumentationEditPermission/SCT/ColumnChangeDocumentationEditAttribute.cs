/*
 * Guards documentation edits on column changes by handing the column changes permission service
 * and DocumentationEdit to the SCT base attribute, which supplies the id.
 */
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.SCT;

public class ColumnChangeDocumentationEditAttribute : SCTDocumentationEditAttribute
{
    public ColumnChangeDocumentationEditAttribute(IColumnChangesPermissionSerivce columnChangesPermissionSerivce) : base(columnChangesPermissionSerivce, RoleActionType.RoleAction.DocumentationEdit) { }
}
