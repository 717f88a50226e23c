/*
 * Guards a repository-wide edit that has no item id. HasPermission asks the injected permission
 * service whether the user holds the DocumentationEdit action.
 */
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

/// <summary>
/// Repository-wide modify check; its logic matches RepositoryDocumentationEditPermissionAttribute
/// line for line.
/// </summary>
public class RepositoryEditPermissionAttribute : BaseRepositoryPermissionAttribute
{
    private readonly IPermissionService repositoryPermissionService;

    public RepositoryEditPermissionAttribute(IPermissionService repositoryPermissionService)
    {
        this.repositoryPermissionService = repositoryPermissionService;
    }

    protected override async Task<bool> HasPermission()
    {
        // No id is passed, so a true or false answer applies to the whole repository. A false
        // result means the request is refused.
        return await repositoryPermissionService.IsUserPermittedAsync(RoleActionType.RoleAction.DocumentationEdit);
    }
}
