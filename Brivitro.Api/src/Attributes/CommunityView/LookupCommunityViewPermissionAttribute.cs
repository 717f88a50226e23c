/*
 * Configures the generic view-permission base for lookups: the constructor passes the visibility
 * calculator, the Lookup object type and the CommunityView action, and points the base at the
 * action argument named lookupId.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Persistence.Common.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Api.Attributes.CommunityView;

/// <summary>
/// Permission check to View documentation of a lookup.
/// </summary>
public class LookupCommunityViewPermissionAttribute : BaseViewPermissionAttribute<int>
{
    public LookupCommunityViewPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator) : base(assetVisibilityCalculator, ObjectType.Lookup, RoleAction.CommunityView)
    {
        // Endpoints using this attribute must bind the lookup id to a parameter named exactly
        // lookupId.
        requestParameter = "lookupId";
    }
}
