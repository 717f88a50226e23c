/*
 * Finds a user's license record for the shared base license service, either by querying the
 * database or by searching entities this context already tracks.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Roles.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Users.Extensions;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.Settings;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Services;

public class LicenseService : BaseLicenseService, ILicenseService
{
    public LicenseService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, IGroupsQueryService groupsQueryService, IRolesQueryService rolesQueryService, IPermissionRecalculationService permissionRecalculationService)
        : base(repositoryContext, currentUserService, groupsQueryService, rolesQueryService, permissionRecalculationService)
    {
    }

    protected override async Task<Licenses> GetLicense(string login)
    {
        // Only the first matching row is used, and the result is null when no license has this
        // login; license entities added to the context but not yet saved are not returned by this
        // query.
        return await RepositoryContext.Licenses.FilterByLogin(login).FirstOrDefaultAsync();
    }

    protected override Licenses GetLicenseFromChangeTracker(string login)
    {
        // Both logins are lowercased, so a tracked "Admin" matches "admin"; the result is null
        // when nothing matches.
        return RepositoryContext.ChangeTracker.Entries<Licenses>().FirstOrDefault(entityEntry => entityEntry.Entity.Login.ToLower().Equals(login.ToLower()))?.Entity;
    }
}
