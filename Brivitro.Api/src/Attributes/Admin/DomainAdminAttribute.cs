/*
 * Requires the Admin role action on a Domain via the asset visibility calculator; unlike the Area
 * variant, requestParameter is left as the base sets it.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Api.Attributes.Admin;

public class DomainAdminAttribute : Brivitro.Api.Attributes.DocumentationViewPermission.BaseViewPermissionAttribute<int>
{
    public DomainAdminAttribute(IAssetVisibilityCalculator assetVisibilityCalculator) : base(assetVisibilityCalculator, ObjectType.Domain, RoleActionType.RoleAction.Admin)
    {
    }
}
