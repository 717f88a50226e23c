/*
 * Gates an endpoint on CommunityView rights for a domain, with the asset visibility calculator
 * doing the check.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Api.Attributes.CommunityView;


public class DomainCommunityViewPermissionAttribute : BaseViewPermissionAttribute<int>
{
    /// <summary>
    /// No request parameter name is set here, so the id is read from the argument name the base
    /// class uses by default.
    /// </summary>
    public DomainCommunityViewPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator) :
        base(assetVisibilityCalculator, ObjectType.Domain, RoleAction.CommunityView)
    {
    }
}
