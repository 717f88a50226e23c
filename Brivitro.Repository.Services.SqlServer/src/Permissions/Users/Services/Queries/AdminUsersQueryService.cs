/*
 * Each method runs one EF Core existence query over Licenses and returns true when at least one
 * user still holds both admin rights described on the class, once a particular grant or user is
 * set aside. The five methods differ only in what they set aside: a whole user, one group for
 * everyone, some of one user's group links, one permission, or one role. Each predicate ANDs two
 * tests. Each test ORs a group-permission branch with a direct-permission branch, and the second
 * test also requires ObjectType "REPOSITORY", so the two rights may come from different sources.
 * The only state the methods share is RepositoryContext, supplied through BaseService.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services.Queries;

/// <summary>
/// Answers whether any user would still hold both administration rights after a removal: an
/// Admin role action (ADMIN) on any permission, and an Admin role
/// action on a permission whose ObjectType is "REPOSITORY". Either right may come from a direct
/// permission or from a group.
/// </summary>
public class AdminUsersQueryService : BaseService, IAdminUsersQueryService
{
    public AdminUsersQueryService(RepositoryDbContext repositoryContext)
        : base(repositoryContext)
    {
    }


    /// <summary>
    /// Drops the whole user whose LicenseId equals userId, so all of that user's direct and group
    /// grants are ignored. Example: if users 3 and 7 both qualify, userId 3 gives true through user
    /// 7; if only user 3 qualifies, the result is false.
    /// </summary>
    public async Task<bool> AnyAdminUsersOnUserRemove(int userId)
    {
        // EF Core translates the navigation Any calls into nested EXISTS subqueries. Nothing is
        // loaded into memory, and the database answers a single existence test.
        return await RepositoryContext.Licenses
            .Where(x => x.LicenseId != userId &&
                        (x.UsersUserGroups.Any(d => d.UserGroup.Permissions
                            .Any(y => y.Role.RoleActions
                                .Any(z => z.ActionCode
                                    .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                        .Admin))))) ||
                         x.Permissions.Any(y => y.Role.RoleActions
                             .Any(z => z.ActionCode
                                 .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                     .Admin))))) &&
                        (x.UsersUserGroups.Any(d => d.UserGroup.Permissions
                             .Any(y => y.ObjectType.Equals("REPOSITORY") && y.Role.RoleActions
                                 .Any(z => z.ActionCode
                                     .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                         .Admin))))) ||
                         x.Permissions.Any(y => y.ObjectType.Equals("REPOSITORY") && y.Role.RoleActions
                             .Any(z => z.ActionCode
                                 .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction.Admin))))))
            .AnyAsync();
    }

    /// <summary>
    /// Ignores membership in groupId for every user, while direct permissions and other groups
    /// still count. Example: if a user's only Admin grants come through group 5, groupId 5 returns
    /// false unless someone else qualifies; a direct REPOSITORY Admin permission keeps the result
    /// true.
    /// </summary>
    public async Task<bool> AnyAdminUsersOnGroupRemove(int groupId)
    {
        return await RepositoryContext.Licenses
            .Where(x => (x.UsersUserGroups.Any(d => d.UserGroupId != groupId && d.UserGroup.Permissions
                             .Any(y => y.Role.RoleActions
                                 .Any(z => z.ActionCode
                                     .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                     .Admin))))) ||
                         x.Permissions.Any(y => y.Role.RoleActions
                             .Any(z => z.ActionCode
                                 .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                     .Admin))))) &&
                        (x.UsersUserGroups.Any(d => d.UserGroupId != groupId && d.UserGroup.Permissions
                             .Any(y => y.ObjectType.Equals("REPOSITORY") && y.Role.RoleActions
                                 .Any(z => z.ActionCode
                                     .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                         .Admin))))) ||
                         x.Permissions.Any(y => y.ObjectType.Equals("REPOSITORY") && y.Role.RoleActions
                             .Any(z => z.ActionCode
                                 .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                     .Admin))))))
            .AnyAsync();
    }

    /// <summary>
    /// Unlike the group removal check, only the named user's links to the given groups are dropped;
    /// other users' memberships in those same groups still count. An empty groupIds excludes
    /// nothing, so the call becomes a plain check for any qualifying user.
    /// </summary>
    public async Task<bool> AnyAdminUsersOnUserGroupRemove(int userId, params int[] groupIds)
    {
        // This query is left unexecuted, so EF Core composes it into the main statement as a
        // subquery on link Ids and both steps run in one round trip. groupIds.Contains becomes a
        // list of the supplied values in the SQL.
        var removedUsersUserGroupIds = RepositoryContext.UsersUserGroups
            .Where(x => x.UserId == userId && groupIds.Contains(x.UserGroupId))
            .Select(x => x.Id);

        return await RepositoryContext.Licenses
            .Where(x => (x.UsersUserGroups.Any(d => !removedUsersUserGroupIds.Contains(d.Id) &&
                                                    d.UserGroup.Permissions
                                                        .Any(y => y.Role.RoleActions
                                                            .Any(z => z.ActionCode
                                                                .Equals(RoleActionType.TypeToString(RoleActionType
                                                                    .RoleAction.Admin))))) ||
                         x.Permissions.Any(y => y.Role.RoleActions.Any(z =>
                             z.ActionCode.Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                 .Admin))))) &&
                        (x.UsersUserGroups.Any(d => !removedUsersUserGroupIds.Contains(d.Id) &&
                                                    d.UserGroup.Permissions
                                                        .Any(y => y.ObjectType.Equals("REPOSITORY") &&
                                                                  y.Role.RoleActions
                                                                      .Any(z => z.ActionCode
                                                                          .Equals(RoleActionType.TypeToString(
                                                                              RoleActionType.RoleAction
                                                                                  .Admin))))) ||
                         x.Permissions.Any(y => y.ObjectType.Equals("REPOSITORY") && y.Role.RoleActions
                             .Any(z => z.ActionCode
                                 .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                     .Admin))))))
            .AnyAsync();
    }

    /// <summary>
    /// Excludes one permission by PermissionId wherever it appears, whether it is assigned directly
    /// to a user or held by one of their groups. Example: if a user's REPOSITORY Admin right rests
    /// only on permission 12, permissionId 12 makes that user stop qualifying.
    /// </summary>
    public async Task<bool> AnyAdminUsersOnPermissionRemove(int permissionId)
    {
        return await RepositoryContext.Licenses
            .Where(x => (x.UsersUserGroups.Any(d => d.UserGroup.Permissions
                             .Any(y => y.PermissionId != permissionId && y.Role.RoleActions
                                 .Any(z => z.ActionCode
                                     .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                         .Admin))))) ||
                         x.Permissions.Any(y => y.PermissionId != permissionId && y.Role.RoleActions
                             .Any(z => z.ActionCode
                                 .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                     .Admin))))) &&
                        (x.UsersUserGroups.Any(d => d.UserGroup.Permissions
                             .Any(y => y.PermissionId != permissionId && y.ObjectType.Equals("REPOSITORY") &&
                                       y.Role.RoleActions
                                           .Any(z => z.ActionCode
                                               .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                                   .Admin))))) ||
                         x.Permissions.Any(y => y.PermissionId != permissionId &&
                                                y.ObjectType.Equals("REPOSITORY") && y.Role.RoleActions
                             .Any(z => z.ActionCode
                                 .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                     .Admin))))))
            .AnyAsync();
    }

    /// <summary>
    /// Excludes every permission that uses roleId, in direct and group assignments alike, because
    /// the test is on the permission's RoleId rather than on the role's actions. Example: removing
    /// the only role that carries the Admin action leaves no qualifying permission, so the result
    /// is false.
    /// </summary>
    public async Task<bool> AnyAdminUsersOnRoleRemove(int roleId)
    {
        return await RepositoryContext.Licenses
            .Where(x => (x.UsersUserGroups.Any(d => d.UserGroup.Permissions
                             .Any(y => y.RoleId != roleId && y.Role.RoleActions
                                 .Any(z => z.ActionCode
                                     .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                     .Admin))))) ||
                         x.Permissions.Any(y => y.RoleId != roleId && y.Role.RoleActions
                             .Any(z => z.ActionCode
                                 .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                     .Admin))))) &&
                        (x.UsersUserGroups.Any(d => d.UserGroup.Permissions
                             .Any(y => y.RoleId != roleId && y.ObjectType.Equals("REPOSITORY") && y.Role.RoleActions
                                 .Any(z => z.ActionCode
                                     .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                         .Admin))))) ||
                         x.Permissions.Any(y => y.RoleId != roleId && y.ObjectType.Equals("REPOSITORY") &&
                                                y.Role.RoleActions
                                                    .Any(z => z.ActionCode
                                                        .Equals(RoleActionType.TypeToString(RoleActionType.RoleAction
                                                            .Admin))))))
            .AnyAsync();
    }
}
