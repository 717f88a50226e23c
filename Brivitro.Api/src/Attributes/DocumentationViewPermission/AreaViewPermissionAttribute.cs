/*
 * Gates an action on Area visibility: the base view filter reads the integer areaId argument and
 * checks it as an Area object with no role actions.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Shared.Enums;

namespace Brivitro.Api.Attributes.DocumentationViewPermission;
public class AreaViewPermissionAttribute : BaseViewPermissionAttribute<int>
{
    public AreaViewPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator)
    : base(assetVisibilityCalculator, SharedObjectTypeEnum.ObjectType.Area)
    {
        requestParameter = "areaId";
    }
}
