/*
 * Shared base for key management attributes, fixing the keys permission service and
 * DocumentationEdit so subclasses only choose which argument supplies the id.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.KeysRelationshipsManage;

public class BaseKeysManagePermissionAttribute : BasePermissionAttribute
{
    public BaseKeysManagePermissionAttribute(IKeysPermissionService keysPermissionService) : base(keysPermissionService, RoleActionType.RoleAction.DocumentationEdit)
    {
    }
}
