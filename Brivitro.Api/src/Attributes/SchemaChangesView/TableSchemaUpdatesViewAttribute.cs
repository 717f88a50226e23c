/*
 * Guards table schema-update endpoints through the table entity permission service, checking the
 * single SchemaChangesView action via BasePermissionAttribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class TableSchemaUpdatesViewAttribute : BasePermissionAttribute
{
    /// <summary>
    /// This body runs after the base constructor, so the idParam it sets replaces the value the
    /// base assigned.
    /// </summary>
    public TableSchemaUpdatesViewAttribute(ITableEntityPermissionService schemaUpdatePermissionService)
        : base(schemaUpdatePermissionService,
            new[] { RoleActionType.RoleAction.SchemaChangesView })
    {
        // The only difference from TableEntitySchemaChangesViewAttribute: the id is expected under
        // objectId.
        idParam = "objectId";
    }
}
