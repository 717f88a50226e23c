/*
 * Soft-deletes a user. After confirming the user exists and is not the last admin, it marks the
 * user's Licenses row as deleted and renamed and removes the user's group memberships and direct
 * permission rows. All of it is written in one SaveChangesAsync call, and then the permission
 * recalculation service is asked to recalculate everything.
 */
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;
using Brivitro.Repository.Services.Interfaces.Validation;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services;

public class UsersDeleteService : BaseService, IUsersDeleteService
{
    private readonly IValidationService userValidationService;
    private readonly IUserGroupsQueryService userGroupsQueryService;
    private readonly IUserLastAdminValidationService userLastAdminValidationService;
    private readonly IPermissionRecalculationService permissionRecalculationService;

    public UsersDeleteService(RepositoryDbContext repositoryContext,
        IUserValidationService userValidationService,
        IUserGroupsQueryService userGroupsQueryService,
        IUserLastAdminValidationService userLastAdminValidationService,
        IPermissionRecalculationService permissionRecalculationService) : base(repositoryContext)
    {
        this.userValidationService = userValidationService;
        this.userGroupsQueryService = userGroupsQueryService;
        this.userLastAdminValidationService = userLastAdminValidationService;
        this.permissionRecalculationService = permissionRecalculationService;
    }
    
    public async Task SoftDelete(int id)
    {
        // Both checks run before anything is attached or loaded, so a missing or already-deleted
        // user, or the last admin, throws while the context still holds no pending change.
        await userValidationService.Validate(id);
        await userLastAdminValidationService.ValidateLastAdmin(id);

        // A stub entity carrying only the key is attached as unchanged, so the later assignments
        // mark just Name and Deleted as modified; the update touches only those columns and the
        // row is never read first.
        Licenses user = new Licenses { LicenseId = id };
        RepositoryContext.Licenses.Attach(user);
        
        var userGroupsToDelete = await userGroupsQueryService.GetUserGroups(id).ToListAsync();
        var permissionsToDelete = await RepositoryContext.Permissions.Where(x => x.UserId == id).ToListAsync();
        
        user.Name = "Deleted";
        user.Deleted = true;
        
        if (userGroupsToDelete is { Count: > 0 })
        {
            RepositoryContext.UsersUserGroups.RemoveRange(userGroupsToDelete);
        }
        
        if (permissionsToDelete is { Count: > 0 })
        {
            RepositoryContext.Permissions.RemoveRange(permissionsToDelete);
        }

        // The removals and the soft-delete flag go to the database in the same save, and
        // recalculation is awaited only after that save completes.
        await RepositoryContext.SaveChangesAsync();
        await permissionRecalculationService.RecalculateAll();
    }
}
