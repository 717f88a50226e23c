/*
 * Guards column change endpoints with the SchemaChangesView role action, checked by the column
 * changes permission service passed to the base attribute.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class ColumnChangesViewAttribute : BasePermissionAttribute
{
    public ColumnChangesViewAttribute(IColumnChangesPermissionSerivce columnChangesPermissionSerivce)
        : base(columnChangesPermissionSerivce, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
    }
}
