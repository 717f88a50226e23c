/*
 * Guards documentation edits on schema updates by handing the schema update permission service and
 * DocumentationEdit to the SCT base attribute, which supplies the id.
 */
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.SCT;

public class SchemaUpdateDocumentationEditAttribute : SCTDocumentationEditAttribute
{
    public SchemaUpdateDocumentationEditAttribute(ISchemaUpdatePermissionService schemaUpdatePermissionService) : base(schemaUpdatePermissionService, RoleActionType.RoleAction.DocumentationEdit) { }
}
