/*
 * Gates an action on Domain visibility; since requestParameter stays at the base default of id,
 * the integer id argument names the domain.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Shared.Enums;

namespace Brivitro.Api.Attributes.DocumentationViewPermission;

public class DomainViewPermissionAttribute : BaseViewPermissionAttribute<int>
{
    public DomainViewPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator)
    : base(assetVisibilityCalculator, SharedObjectTypeEnum.ObjectType.Domain)
    {
    }
}
