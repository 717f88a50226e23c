/*
 * Gates an endpoint on CommunityView rights for a glossary entry, with the asset visibility
 * calculator doing the check.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Persistence.Common.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Api.Attributes.CommunityView;

public class GlossaryEntryCommunityViewPermissionAttribute : BaseViewPermissionAttribute<int>
{
    /// <summary>
    /// Glossary entries are checked under the Term object type.
    /// </summary>
    public GlossaryEntryCommunityViewPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator)
        : base(assetVisibilityCalculator, ObjectType.Term, RoleAction.CommunityView)
    {
    }
}
