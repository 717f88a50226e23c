/*
 * Guards database documentation viewing by pairing the database permission service with the
 * DocumentationView role action in the base permission attribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationViewPermission.Database;

public class DatabaseViewPermissionAttribute : BasePermissionAttribute
{
    public DatabaseViewPermissionAttribute(IDatabasePermissionService databasePermissionService) : base(databasePermissionService, RoleActionType.RoleAction.DocumentationView) { }
}
