/*
 * Repository-wide CommunityView check: HasPermission asks the permission service whether the
 * current user may perform CommunityView at all, without reading any request argument or object
 * id.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using System;
using System.Threading.Tasks;
using Brivitro.Api.Attributes;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Api.Attributes.CommunityView;

/// <summary>
/// Repository level (Administration menu) permission check for Community Edition
/// </summary>
public class RepositoryCommunityViewPermissionAttribute : BaseRepositoryPermissionAttribute
{
    /// <summary>
    /// Holds the injected service that answers the user-level permission question.
    /// </summary>
    private readonly IPermissionService repositoryPermissionService;

    public RepositoryCommunityViewPermissionAttribute(IPermissionService repositoryPermissionService)
    {
        this.repositoryPermissionService = repositoryPermissionService;
    }

    /// <summary>
    /// The answer is the service's result for CommunityView, returned unchanged.
    /// </summary>
    protected override async Task<bool> HasPermission()
        => await repositoryPermissionService.IsUserPermittedAsync(RoleAction.CommunityView);
}
