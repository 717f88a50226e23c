/*
 * Guards database schema-change endpoints with the SchemaChangesView role action, checked through
 * the database permission service passed to the base attribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class DatabaseSchemaChangesViewAttribute : BasePermissionAttribute
{
    public DatabaseSchemaChangesViewAttribute(IDatabasePermissionService databasePermissionService)
        : base(databasePermissionService, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
    }
}
