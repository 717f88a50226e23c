/*
 * Guards lookup documentation edits by giving the base permission attribute the lookups permission
 * service and the DocumentationEdit role action.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.Lookups;

public class LookupEditPermissionAttribute : BasePermissionAttribute
{
    public LookupEditPermissionAttribute(ILookupsPermissionService lookupsPermissionService) : base(lookupsPermissionService, RoleActionType.RoleAction.DocumentationEdit)
    {
        
    }
}
