/*
 * Requires the SchemaChangesView role action on a domain, through the visibility-calculator base
 * set up for the Domain object type.
 */
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class DomainSchemaChangesViewAttribute : BaseViewPermissionAttribute<int>
{
    public DomainSchemaChangesViewAttribute(IAssetVisibilityCalculator assetVisibilityCalculator) : base(assetVisibilityCalculator,
        SharedObjectTypeEnum.ObjectType.Domain, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
        // Assigned after the base constructor runs, so it replaces any value the base set there.
        requestParameter = "objectId";
    }
}
