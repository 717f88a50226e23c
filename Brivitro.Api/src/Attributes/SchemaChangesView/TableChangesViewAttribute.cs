/*
 * Guards table change endpoints with the SchemaChangesView role action, checked by the table
 * changes permission service given to the base.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class TableChangesViewAttribute : BasePermissionAttribute
{
    public TableChangesViewAttribute(ITableChangesPermissionSerivce tableChangesPermissionSerivce)
        : base(tableChangesPermissionSerivce, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
    }
}
