/*
 * Guards trigger change endpoints with the SchemaChangesView role action, checked by the trigger
 * changes permission service passed to the base attribute.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class TriggerChangesViewAttribute : BasePermissionAttribute
{
    public TriggerChangesViewAttribute(ITriggerChangesPermissionSerivce triggerChangesPermissionSerivce)
        : base(triggerChangesPermissionSerivce, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
    }
}
