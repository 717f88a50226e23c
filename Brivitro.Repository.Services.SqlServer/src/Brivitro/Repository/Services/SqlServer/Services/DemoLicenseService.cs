/*
 * Supplies the two lookups that the base license service uses to find a user by login, with no
 * in-memory shortcut.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Roles.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Users.Extensions;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
namespace Brivitro.Repository.Services.SqlServer.Services;

public class DemoLicenseService : BaseLicenseService, ILicenseService
{
    public DemoLicenseService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, IGroupsQueryService groupsQueryService,
        IRolesQueryService rolesQueryService, IPermissionRecalculationService permissionRecalculationService) :
        base(repositoryContext, currentUserService, groupsQueryService, rolesQueryService, permissionRecalculationService)
    {
    }
    /// <summary>
    /// Queries the database by login and loads the related UserDetails; it returns the first match,
    /// or null when none exists.
    /// </summary>
    protected override async Task<Licenses?> GetLicense(string login)
    {
        return await RepositoryContext.Licenses
            .FilterByLogin(login)
            .Include(x => x.UserDetails)
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// Always null, so the base lookup never reuses an entity already tracked by the context and
    /// always falls through to GetLicense.
    /// </summary>
    protected override Licenses? GetLicenseFromChangeTracker(string login)
    {
        return null;
    }
}
