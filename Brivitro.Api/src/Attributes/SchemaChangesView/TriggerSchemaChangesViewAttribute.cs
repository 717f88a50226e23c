/*
 * Guards trigger schema-change endpoints with the SchemaChangesView role action, checked through
 * the triggers permission service given to the base.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class TriggerSchemaChangesViewAttribute : BasePermissionAttribute
{
    public TriggerSchemaChangesViewAttribute(ITriggersPermissionService triggersPermissionService)
        : base(triggersPermissionService, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
    }
}
