/*
 * Pairs the table-changes permission service with the DocumentationEdit action and passes both to
 * the SCTDocumentationEditAttribute base. The class adds no logic of its own.
 */
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.SCT;

public class TableChangeDocumentationEditAttribute : SCTDocumentationEditAttribute
{
    public TableChangeDocumentationEditAttribute(ITableChangesPermissionSerivce tableChangesPermissionSerivce) : base(tableChangesPermissionSerivce, RoleActionType.RoleAction.DocumentationEdit) { }
}
