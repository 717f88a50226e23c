/*
 * Guards schema update endpoints with the SchemaChangesView role action, checked through the
 * schema update permission service given to the base.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class SchemaUpdatesViewAttribute : BasePermissionAttribute
{
    public SchemaUpdatesViewAttribute(ISchemaUpdatePermissionService schemaUpdatePermissionService)
        : base(schemaUpdatePermissionService,
            new[] { RoleActionType.RoleAction.SchemaChangesView })
    {
    }
}
