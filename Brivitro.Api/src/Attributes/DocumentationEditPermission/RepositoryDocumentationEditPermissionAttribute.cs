/*
 * Gates an action on repository-wide DocumentationEdit rather than on a single object.
 * HasPermission asks the permission service without any id, and the base repository attribute
 * applies the answer to the request.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class RepositoryDocumentationEditPermissionAttribute : BaseRepositoryPermissionAttribute
{
    private readonly IPermissionService repositoryPermissionService;

    public RepositoryDocumentationEditPermissionAttribute(IPermissionService repositoryPermissionService)
    {
        this.repositoryPermissionService = repositoryPermissionService;
    }

    protected override async Task<bool> HasPermission()
    {
        return await repositoryPermissionService.IsUserPermittedAsync(RoleActionType.RoleAction.DocumentationEdit);
    }
}
