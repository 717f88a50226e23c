/*
 * Gates area editing endpoints on DocumentationEdit rights for the area id in the request, and the
 * asset visibility calculator does the check.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.Area;

/// <summary>
/// Matches the area community view check in every setting except the required action.
/// </summary>
public class AreaEditPermissionAttribute : BaseViewPermissionAttribute<int>
{
    public AreaEditPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator) : base(assetVisibilityCalculator, ObjectType.Area, RoleAction.DocumentationEdit)
    {
        // Areas are checked as DomainItem objects, read from the "areaId" argument.
        base.requestParameter = "areaId";
    }
}
