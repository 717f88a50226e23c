/*
 * Guards trigger schema-update endpoints through the triggers permission service, checking the
 * single SchemaChangesView action via BasePermissionAttribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class TriggerSchemaUpdatesViewAttribute : BasePermissionAttribute
{
    /// <summary>
    /// Despite the parameter name, the declared type ITriggersPermissionService decides which
    /// service runs the check.
    /// </summary>
    public TriggerSchemaUpdatesViewAttribute(ITriggersPermissionService schemaUpdatePermissionService)
        : base(schemaUpdatePermissionService,
            new[] { RoleActionType.RoleAction.SchemaChangesView })
    {
        // The only difference from TriggerSchemaChangesViewAttribute: the id is expected under
        // objectId.
        idParam = "objectId";
    }
}
