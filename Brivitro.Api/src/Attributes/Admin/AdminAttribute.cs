/*
 * Grants access when the permission service confirms the current user holds the repository-wide
 * Admin role action; no object ID is involved in this check.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.Admin;

public class AdminAttribute : BaseRepositoryPermissionAttribute
{
    private readonly IPermissionService repositoryPermissionService;

    public AdminAttribute(IPermissionService repositoryPermissionService)
    {
        this.repositoryPermissionService = repositoryPermissionService;
    }

    protected override async Task<bool> HasPermission()
    {
        // The result is returned as is, so the decision rests entirely on the service.
        return await repositoryPermissionService.IsUserPermittedAsync(RoleActionType.RoleAction.Admin);
    }
}
