/*
 * Guards table-entity schema-change endpoints with the SchemaChangesView role action, checked
 * through the table entity permission service passed to the base attribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class TableEntitySchemaChangesViewAttribute : BasePermissionAttribute
{
    public TableEntitySchemaChangesViewAttribute(ITableEntityPermissionService tableViewStructurePermissionService)
        : base(tableViewStructurePermissionService, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
    }
}
