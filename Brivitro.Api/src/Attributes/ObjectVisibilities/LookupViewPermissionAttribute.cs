/*
 * Gates an action on Lookup visibility: the base view filter reads the integer lookupId argument
 * and checks it as a Lookup object with no role actions.
 */
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Api.Attributes.ObjectVisibilities;

public class LookupViewPermissionAttribute : BaseViewPermissionAttribute<int>
{
    public LookupViewPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator) 
        : base(assetVisibilityCalculator, SharedObjectTypeEnum.ObjectType.Lookup)
    {
        requestParameter = "lookupId";
    }
}
