/*
 * Guards trigger documentation edits by pairing the triggers permission service with the
 * DocumentationEdit role action in the base permission attribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class TriggerEditPermissionAttribute : BasePermissionAttribute
{
    public TriggerEditPermissionAttribute(ITriggersPermissionService triggersPermissionService) : base(triggersPermissionService, RoleActionType.RoleAction.DocumentationEdit)
    { }
}
