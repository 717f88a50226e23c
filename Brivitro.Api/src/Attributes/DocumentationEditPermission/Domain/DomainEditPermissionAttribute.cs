/*
 * Configures the generic permission base with the Domain type and the DocumentationEdit action,
 * leaving requestParameter and objectIdPicker at whatever the base sets for them.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.Domain;

public class DomainEditPermissionAttribute : BaseViewPermissionAttribute<int>
{
    public DomainEditPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator) : base(assetVisibilityCalculator, ObjectType.Domain, RoleAction.DocumentationEdit)
    {
    }


}
