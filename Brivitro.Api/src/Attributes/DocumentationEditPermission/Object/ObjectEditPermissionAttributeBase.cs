/*
 * Base for attributes that check DocumentationEdit on an object whose kind is chosen per use
 * through ObjectType. HasPermission asks the factory for the permission service matching the
 * current ObjectType value and checks the id against it, so ObjectType must be set before the
 * check runs.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Application.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.Object;

public class ObjectEditPermissionAttributeBase : BasePermissionAttribute
{
    private readonly IObjectPermissionFactory objectPermissionFactory;
    public string ObjectType { get; set; }

    public ObjectEditPermissionAttributeBase(IObjectPermissionFactory objectPermissionFactory) {
        this.objectPermissionFactory = objectPermissionFactory;
    }

    protected override Task<bool> HasPermission(int id)
    {
        IObjectPermissionService objectPermissionService = objectPermissionFactory.GetService(ObjectType);
        return objectPermissionService.IsUserPermittedToSpecificActionsAsync(id, RoleActionType.RoleAction.DocumentationEdit);
    }
}
