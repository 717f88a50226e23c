/*
 * Accepts a user who is Admin either repository-wide or through at least one row in
 * CachePermissionsDatabasesFull. The repository-wide check runs first and returns early on
 * success. The per-row query runs only when that check fails.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.Admin;

public class AnyAdminAttribute : BaseRepositoryPermissionAttribute
{
    private readonly RepositoryDbContext repositoryDbContext;
    private readonly ICurrentUserService currentUserService;
    private readonly IPermissionService repositoryPermissionService;

    public AnyAdminAttribute(RepositoryDbContext repositoryDbContext, ICurrentUserService currentUserService, IPermissionService repositoryPermissionService)
    {
        this.repositoryDbContext = repositoryDbContext;
        this.currentUserService = currentUserService;
        this.repositoryPermissionService = repositoryPermissionService;
    }

    protected override async Task<bool> HasPermission()
    {
        if (await repositoryPermissionService.IsUserPermittedAsync(RoleActionType.RoleAction.Admin))
        {
            return true;
        }
        // The user ID filter runs in the query, and the matching rows are loaded into memory.
        // GetValidActions is then applied client-side to the loaded list.
        var permissions = await repositoryDbContext.CachePermissionsDatabasesFull.Where(r => r.UserId == currentUserService.Id).ToListAsync();
        // An empty list makes Any return false, so a user with no rows and no repository-wide
        // Admin is refused.
        return permissions.Any(dp => dp.GetValidActions().Contains(RoleActionType.RoleAction.Admin));
    }
}
