/*
 * Gates an endpoint on CommunityView rights for a single area. The base class gets the asset
 * visibility calculator, the Area object type and the action, and the constructor tells it which
 * request argument holds the id.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Api.Attributes.CommunityView;

public class AreaCommunityViewPermissionAttribute : BaseViewPermissionAttribute<int>
{
    public AreaCommunityViewPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator) :
        base(assetVisibilityCalculator, ObjectType.Area, RoleAction.CommunityView)
    {
        // Areas are read from "areaId" and checked as DomainItem objects.
        base.requestParameter = "areaId";
    }
}
