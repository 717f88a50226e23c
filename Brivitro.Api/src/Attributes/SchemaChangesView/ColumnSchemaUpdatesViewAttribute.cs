/*
 * Checks the SchemaChangesView role action on a column through the column permission service,
 * reading the id from a differently named parameter.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class ColumnSchemaUpdatesViewAttribute : BasePermissionAttribute
{
    public ColumnSchemaUpdatesViewAttribute(IColumnPermissionService schemaUpdatePermissionService)
        : base(schemaUpdatePermissionService,
            new[] { RoleActionType.RoleAction.SchemaChangesView })
    {
        // Assigned after the base constructor runs, so "objectId" replaces any default the base
        // set.
        idParam = "objectId";
    }
}
