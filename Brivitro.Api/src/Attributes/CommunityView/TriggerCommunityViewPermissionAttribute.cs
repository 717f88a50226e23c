/*
 * Gates an endpoint on CommunityView rights for a trigger, leaving the decision to the injected
 * trigger permission service through the base class.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.CommunityView;

public class TriggerCommunityViewPermissionAttribute : BasePermissionAttribute
{
    public TriggerCommunityViewPermissionAttribute(ITriggersPermissionService triggersPermissionService) : base(triggersPermissionService, RoleAction.CommunityView)
    {
    }
}
