using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.DTO;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Roles.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Tools;
using Brivitro.Repository.Services.Features.Permissions.UserGroups;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.Settings;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence.Common.Enums;
using Microsoft.EntityFrameworkCore;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
namespace Brivitro.Repository.Services.SqlServer.Services;
using Models = Brivitro.Repository.EntityFrameworkModel.Models;


/// <summary>
/// Shared licence logic; subclasses decide how a licence is found by login and whether unsaved
/// tracked entities are consulted first.
/// </summary>
public abstract class BaseLicenseService : BaseService, ILicenseService
{
    protected readonly ICurrentUserService currentUserService;
    protected readonly IGroupsQueryService groupsQueryService;
    protected readonly IRolesQueryService rolesQueryService;
    protected readonly IPermissionRecalculationService permissionRecalculationService;

    protected abstract Models.Licenses? GetLicenseFromChangeTracker(string login);
    protected abstract Task<Models.Licenses?> GetLicense(string login);


    public BaseLicenseService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, IGroupsQueryService groupsQueryService,
        IRolesQueryService rolesQueryService, IPermissionRecalculationService permissionRecalculationService) :
        base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.groupsQueryService = groupsQueryService;
        this.rolesQueryService = rolesQueryService;
        this.permissionRecalculationService = permissionRecalculationService;
    }

    public Task<Models.Licenses> GetCurrentUserLicenseAsync()
    {
        return GetUserLicenseByLoginAsync(currentUserService.Login);
    }

    /// <summary>
    /// Returns true, if user with specified <see cref="Models.Licenses.LicenseId"/> has permission to login into web application.
    /// <br/>
    /// Checks user groups and then user permissions
    /// </summary>
    /// <param name="userId">
    /// <see cref="Models.Licenses.LicenseId"/> of user, for whom we want to know if he has permission to login into web.
    /// </param>
    public async Task<bool> HasWebAccessPermissionAsync(int userId)
    {
        // Group permissions are checked first; direct user permissions are queried only when no
        // group grants DocumentationView.
        var result = await HasWebAccessInUserGroups(userId);
        if (!result)
        {
            result = await HasWebAccessInUserPermissions(userId);
        }
        return result;
    }

    /// <summary>
    /// Creates data model user, i.e. object that contains his basic personal and global permission data.
    /// </summary>
    /// <param name="login"> Login string value, i.e. which identifies user. </param>
    public async Task<Models.Licenses> CreateUserAsync(string login)
    {
        // The login is trimmed so stored logins carry no surrounding whitespace; a null login
        // stays null.
        var license = new Models.Licenses
        {
            Login = login?.Trim(),
            Key = String.Empty,
            CreationDate = DateTime.Now,
            LastModificationDate = DateTime.Now,
            IsOffline = true
        };

        // Groups are attached before the first save so licence and memberships are written
        // together.
        bool isUserAddedToDefaultGroups = await AddUserToDefaultGroups(license);

        RepositoryContext.Licenses.Add(license);
        await RepositoryContext.SaveChangesAsync();

        // Recalculation runs only after the save, because it works from the stored data.
        if (isUserAddedToDefaultGroups)
        {
            await RecalculateGlobalPermissions();
        }

        return license;
    }

    /// <summary>
    /// Returns data model user (if exists), selected by login value.
    /// </summary>
    /// <param name="login"> Login string value, i.e. which identifies user. </param>
    /// <exception cref="ArgumentException"> Login is null, even though it shouldn't. </exception>
    /// <exception cref="ObjectNotFoundException"> User with given login wasn't found. </exception>
    public async Task<Models.Licenses?> GetUserLicenseByLoginAsync(string login, bool throwExceptionIfNotFound = true)
    {
        if (string.IsNullOrEmpty(login))
        {
            if (throwExceptionIfNotFound)
                throw new ArgumentException("Login cannot be null");
            return null;
        }

        // A licence added but not yet saved in this context is returned before the database is
        // queried.
        var licenseFromChangeTracker = GetLicenseFromChangeTracker(login);
        if (licenseFromChangeTracker != null)
            return licenseFromChangeTracker;

        var license = await GetLicense(login);

        if (throwExceptionIfNotFound && license == null)
            throw new ObjectNotFoundException($"User: '{login}' does not exist.");

        return license;
    }

    /// <summary>
    /// Grants the given user repository permissions for every existing role,
    /// unless a web session has already been established.
    /// </summary>
    public async Task TryCreateFirstUserInitialPermissionsAsync(Models.Licenses license)
    {
        // Permission should be added only to "the first" user.
        // The logic is sustained by not allowing to login to web
        // without minimal permissions, therefore checking the existence of a successful web session is sufficient.
        bool webSessionExists = await RepositoryContext.Sessions
            .Where(x => x.Product.Equals("WEB") && x.Status.Equals("OK"))
            .AnyAsync();

        if (webSessionExists)
        {
            return;
        }

        List<int> rolesIds = await rolesQueryService.GetRolesIds().ToListAsync();

        // With no roles there is nothing to grant and no recalculation is triggered.
        if (!rolesIds.Any())
        {
            return;
        }

        // One REPOSITORY-level permission per role, each linked through the User navigation rather
        // than an id, since the licence may not be saved yet.
        IEnumerable<Models.Permissions> permissions = rolesIds.Select(roleId =>
        {
            var permission = PermissionMapper.MapUserPermission(new PermissionCreateDTO()
            {
                ObjectType = "REPOSITORY",
                RoleId = roleId
            });
            permission.User = license;
            return permission;
        });

        RepositoryContext.Permissions.AddRange(permissions);
        await RepositoryContext.SaveChangesAsync();

        await RecalculateGlobalPermissions();
    }

    /// <summary>
    /// Returns user (if exists) filtered by Guid
    /// </summary>
    /// <param name="guid">Guid of user</param>
    public async Task<Models.Licenses> GetUserByGuid(Guid guid)
    {
        // Guid.Empty is rejected because it cannot identify a user.
        if (guid == default)
            throw new ArgumentException("Guid cannot be null");

        var user = await RepositoryContext.Licenses.FirstOrDefaultAsync(x => x.Guid == guid);

        if (user == null)
            throw new ObjectNotFoundException("User does not exist.");

        return user;
    }

    private async Task<bool> HasWebAccessInUserGroups(int userId)
    {
        return await RepositoryContext.UsersUserGroups.AnyAsync(ug => ug.UserId == userId &&
            ug.UserGroup.Permissions.Any(p => p.Role.RoleActions.Any(ra =>
                ra.ActionCode.Equals(RoleActionType.TypeToString(RoleActionType.RoleAction.DocumentationView)))));
    }

    private async Task<bool> HasWebAccessInUserPermissions(int userId)
    {
        return await RepositoryContext.Permissions
            .AnyAsync(p => p.UserId == userId &&
            p.Role.RoleActions.Any(ra => ra.ActionCode.Equals(RoleActionType.TypeToString(RoleActionType.RoleAction.DocumentationView))));
    }

    /// <summary>
    /// Adds memberships for every default group to the unsaved licence and reports whether any were
    /// added, so the caller knows whether to recalculate.
    /// </summary>
    private async Task<bool> AddUserToDefaultGroups(Models.Licenses user)
    {
        List<int> defaultGroupIds = await groupsQueryService.GetDefaultGroupIds().ToListAsync();

        if (defaultGroupIds.IsNullOrEmpty())
        {
            return false;
        }

        foreach (int defaultGroupId in defaultGroupIds)
        {
            user.UsersUserGroups.Add(UserGroupMapper.GetUserGroup(defaultGroupId));
        }
        return true;
    }

    /// <summary>
    /// Recalculates the REPOSITORY scope, where the default-group and first-user permissions apply.
    /// </summary>
    private Task RecalculateGlobalPermissions()
    {
        return this.permissionRecalculationService.Recalculate("REPOSITORY");
    }
}
