/*
 * Requires the SchemaChangesView role action on an area, through the visibility-calculator base
 * set up for the Area object type.
 */
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class AreaSchemaChangesViewAttribute : BaseViewPermissionAttribute<int>
{
    public AreaSchemaChangesViewAttribute(IAssetVisibilityCalculator assetVisibilityCalculator) : base(assetVisibilityCalculator,
        SharedObjectTypeEnum.ObjectType.Area, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
        // Assigned after the base constructor runs, so it replaces any value the base set there.
        requestParameter = "objectId";
    }
}
