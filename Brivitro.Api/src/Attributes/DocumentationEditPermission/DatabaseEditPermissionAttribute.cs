/*
 * Guards database documentation edits by pairing a database permission service with the
 * DocumentationEdit role action in the base permission attribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class DatabaseEditPermissionAttribute : BasePermissionAttribute
{
    public DatabaseEditPermissionAttribute(IDatabasePermissionService databasePermissionService) : base(databasePermissionService, RoleActionType.RoleAction.DocumentationEdit) { }
}
