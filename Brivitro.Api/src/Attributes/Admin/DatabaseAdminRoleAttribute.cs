/*
 * Requires the Admin role action through the database permission service; the base class does all
 * checking with that service and role.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.Admin;

public class DatabaseAdminRoleAttribute : BasePermissionAttribute
{
    public DatabaseAdminRoleAttribute(IDatabasePermissionService databasePermissionService) 
        : base(databasePermissionService, RoleActionType.RoleAction.Admin) { }
}
