/*
 * Composes Entity Framework queries over roles, role actions and permissions. Most methods return
 * IQueryable, so callers decide when to execute them and can add AnyAsync, Include or Sieve on
 * top. GetRoleActionsAsync runs its query itself and loads every role action with its role.
 * GetUsersInGlobalRole merges users granted a role directly with the members of groups granted it.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Enums;
using Brivitro.Repository.Services.Features.Permissions.Roles.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Roles.Services.Queries
{
    public class RolesQueryService : BaseService, IRolesQueryService
    {
        public RolesQueryService(RepositoryDbContext repositoryDbContext)
            : base(repositoryDbContext)
        { }

        public IQueryable<bool> Exists(int roleId)
        {
            // Yields a single true row when the role exists and an empty sequence otherwise, so
            // callers test it with AnyAsync rather than reading the value.
            return RepositoryContext.Roles
                .Where(x => x.RoleId == roleId)
                .Take(1)
                .Select(x => x.RoleId == roleId);
        }

        public IQueryable<EntityFrameworkModel.Models.Roles> GetRoles()
        {
            return RepositoryContext.Roles
                                         .OrderBy(x => x.Name)
                                         .AsQueryable();
        }

        public async Task<IEnumerable<EntityFrameworkModel.Models.RoleActions>?> GetRoleActionsAsync(CancellationToken ct = default)
        {
            var query = RepositoryContext.RoleActions
                                         .Include(x => x.Role);
            return await query.ToListAsync(ct);
        }

        public IQueryable<int> GetRolesIds()
        {
            return RepositoryContext.Roles
                                         .Select(x => x.RoleId);
        }

        public IQueryable<EntityFrameworkModel.Models.Roles>? GetRoleWithRoleActions(int roleId)
        {
            // Built on GetRoles, so the result keeps the name ordering and has the matching role's
            // RoleActions loaded.
            return GetRoles()
                .Include(x => x.RoleActions)
                .Where(x => x.RoleId == roleId);
        }

        public IQueryable<int> GetUsersInGlobalRole(int roleId)
        {
            var repositoryType = PermissionObjectType.TypeToString(PermissionObjectType.PermissionObject.RepositoryObject);
            var userType = PermissionUserTypeEnum.TypeToString(PermissionUserTypeEnum.PermissionUserType.User);
            var groupType = PermissionUserTypeEnum.TypeToString(PermissionUserTypeEnum.PermissionUserType.Group);
            // Only permissions on the repository object type count. Union drops duplicates, so a
            // user granted the role both directly and through groups appears once; for example,
            // direct user 5 plus group members 5 and 7 gives 5 and 7.
            return RepositoryContext.Permissions
                                         .Where(p => p.UserType == userType && p.ObjectType == repositoryType && roleId == p.RoleId && p.UserId.HasValue)
                                         .Select(p => p.UserId.Value)
                                         .Union(RepositoryContext.Permissions
                                                                 .Where(p => p.UserType == groupType && p.ObjectType == repositoryType && roleId == p.RoleId && p.UserGroupId.HasValue)
                                                                 .SelectMany(p => p.UserGroup.UsersUserGroups.Select(uug => uug.UserId))
                                                                 .Distinct());
        }
    }
}
