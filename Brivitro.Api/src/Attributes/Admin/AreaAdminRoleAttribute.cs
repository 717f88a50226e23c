/*
 * Requires the Admin role action on an Area, reusing the generic int-keyed view-permission base
 * with the asset visibility calculator.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Api.Attributes.Admin;

public class AreaAdminRoleAttribute : Brivitro.Api.Attributes.DocumentationViewPermission.BaseViewPermissionAttribute<int>
{
    public AreaAdminRoleAttribute(IAssetVisibilityCalculator assetVisibilityCalculator) : base(assetVisibilityCalculator, ObjectType.Area, RoleActionType.RoleAction.Admin)
    {
        // Sets the base's requestParameter to areaId; the Domain variant leaves it unchanged.
        requestParameter = "areaId";
    }
}
