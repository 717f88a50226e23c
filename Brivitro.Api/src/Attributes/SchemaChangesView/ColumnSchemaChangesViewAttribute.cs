/*
 * Guards column schema-change endpoints with the SchemaChangesView role action, checked through
 * the column permission service given to the base.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class ColumnSchemaChangesViewAttribute : BasePermissionAttribute
{
    public ColumnSchemaChangesViewAttribute(IColumnPermissionService columnPermissionService)
        : base(columnPermissionService, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
    }
}
