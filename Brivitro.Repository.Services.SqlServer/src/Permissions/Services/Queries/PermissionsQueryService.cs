/*
 * Builds Entity Framework queries over permission rows and selects them by role, user, user group
 * or data source. It also finds the data sources, domains and areas that a user or group may
 * reach. Rows are told apart by UserType ("USER" or "GROUP"), and a null DatabaseId marks a row
 * that is not tied to one data source. The user-wide methods join a user's direct rows with the
 * rows of every group that UsersUserGroups links to that user. The permitted-object methods nest
 * two private filters, GetUserAndGroupPermissions and GetGroupPermissions, inside their outer
 * Where.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Services.Queries
{
    using Areas = Brivitro.Repository.EntityFrameworkModel.Models.Areas;
    using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;
    using Domains = Brivitro.Repository.EntityFrameworkModel.Models.Domains;
    /// <summary>
    /// All members return composable queries, so nothing runs against the database until the caller
    /// enumerates them.
    /// </summary>
    public class PermissionsQueryService
        : BaseService, IPermissionsQueryService
    {
        /// <summary>
        /// Read only when GetUserPermissionsWithRolesAndGroups is called with no user id.
        /// </summary>
        private readonly ICurrentUserService currentUserService;

        /// <summary>
        /// The context is passed to BaseService, and the queries below reach it through
        /// RepositoryContext.
        /// </summary>
        public PermissionsQueryService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService) :
            base(repositoryContext)
        {
            this.currentUserService = currentUserService;
        }

        /// <summary>
        /// Loads each permission's group with its user-group links, so membership can be read
        /// without further queries.
        /// </summary>
        public IQueryable<EntityFrameworkModel.Models.Permissions> GetPermissionsWithGroups()
        {
            return RepositoryContext.Permissions
                .Include(x => x.UserGroup)
                .ThenInclude(x => x.UsersUserGroups);
        }

        /// <summary>
        /// Chains onto GetPermissionsWithGroups, so the group and membership includes stay in place
        /// alongside the role and its actions.
        /// </summary>
        public IQueryable<EntityFrameworkModel.Models.Permissions> GetPermissionsWithGroupsRolesAndRoleActions()
        {
            return GetPermissionsWithGroups()
                .Include(x => x.Role)
                .ThenInclude(x => x.RoleActions);
        }

        public IQueryable<EntityFrameworkModel.Models.Permissions> GetAssignedPermissionsByRoleId(int roleId)
        {
            // A role counts as assigned only when a row names a user or a group; rows with neither
            // are left out.
            return RepositoryContext.Permissions
                .Where(x => x.RoleId == roleId &&
                            (x.UserId != null || x.UserGroupId != null));
        }

        /// <summary>
        /// Returns only this user's own rows typed "USER". Permissions the user gets through group
        /// membership are not included here.
        /// </summary>
        public IQueryable<EntityFrameworkModel.Models.Permissions> GetUserOnlyPermissionsWithRoles(int userId)
        {
            return RepositoryContext.Permissions
                .Include(x => x.Role)
                .Where(x => x.UserId == userId && x.UserType.Equals("USER"))
                .Distinct();
        }

        public IQueryable<EntityFrameworkModel.Models.Permissions> GetGroupPermissionsWithRoles(int groupId)
        {
            // Only rows typed "GROUP" for this group are returned.
            return RepositoryContext.Permissions
                .Include(x => x.Role)
                .Where(x => x.UserGroupId == groupId && x.UserType.Equals("GROUP"))
                .Distinct();
        }

        public IQueryable<EntityFrameworkModel.Models.Permissions> GetUserPermissionsWithRolesAndGroups(int? userId = null)
        {
            // With no userId passed, the current user's id is evaluated instead.
            var userIdToEvaluate = userId ?? currentUserService.Id;

            // Because && binds tighter than ||, the "USER" check applies only to the direct
            // branch. For example, user 7 in groups 2 and 5 gets rows with UserId 7 typed "USER",
            // plus any row whose UserGroupId is 2 or 5, whatever its UserType.
            return RepositoryContext.Permissions
                .Include(x => x.Role)
                .Include(x => x.UserGroup)
                .Where(x => x.UserId == userIdToEvaluate && x.UserType.Equals("USER") ||
                            RepositoryContext.UsersUserGroups.Where(y => y.UserId == userIdToEvaluate).Select(y => y.UserGroupId).Any(y => y == x.UserGroupId))
                .Distinct();
        }

        /// <summary>
        /// The DatabaseId == null test sits outside the parentheses, so it limits both the direct
        /// and the group branch to rows with no data source. Unlike
        /// GetUserPermissionsWithRolesAndGroups, this query has no Distinct.
        /// </summary>
        public IQueryable<EntityFrameworkModel.Models.Permissions> GetUserAndGroupRepositoryPermissionsWithRoles(int userId)
        {
            return RepositoryContext.Permissions
                .Include(x => x.Role)
                .Include(x => x.UserGroup)
                .Where(x => x.DatabaseId == null &&
                            (x.UserId == userId && x.UserType.Equals("USER") ||
                            RepositoryContext.UsersUserGroups.Where(y => y.UserId == userId).Select(y => y.UserGroupId).Any(y => y == x.UserGroupId)));
        }

        /// <summary>
        /// Returns the rows typed "GROUP" for this group that carry no DatabaseId, mirroring the
        /// group half of the method above.
        /// </summary>
        public IQueryable<EntityFrameworkModel.Models.Permissions> GetGroupRepositoryPermissionsWithRoles(int groupId)
        {
            return RepositoryContext.Permissions
                .Include(x => x.Role)
                .Where(x => x.UserGroupId == groupId && x.UserType.Equals("GROUP") && !x.DatabaseId.HasValue);
        }

        /// <summary>
        /// Keeps data sources whose id equals the DatabaseId of a matching permission row;
        /// permissions with a null DatabaseId match no data source.
        /// </summary>
        public IQueryable<Databases> GetUserAndGroupPermittedDataSources(int userId, List<string> includedPermissions)
        {
            return RepositoryContext.Databases
                .Where(x => GetUserAndGroupPermissions(userId, includedPermissions).Select(y => y.DatabaseId).Contains(x.DatabaseId));
        }

        public IQueryable<Domains> GetUserAndGroupPermittedDomains(int userId, List<string> includedPermissions)
        {
            // Domain ids are compared against permission DatabaseId values, the same column used
            // for data sources, so a domain appears only when its id equals some matched
            // DatabaseId.
            return RepositoryContext.Domains
                .Where(x => GetUserAndGroupPermissions(userId, includedPermissions).Select(y => y.DatabaseId).Contains(x.DomainId));
        }

        public IQueryable<Areas> GetUserAndGroupPermittedAreas(int userId, List<string> includedPermissions)
        {
            // Area ids are matched against permission DatabaseId in the same way as domains.
            return RepositoryContext.Areas
                .Where(x => GetUserAndGroupPermissions(userId, includedPermissions).Select(y => y.DatabaseId).Contains(x.AreaId));
        }

        /// <summary>
        /// Group counterpart of GetUserAndGroupPermittedDataSources. With an empty
        /// includedPermissions list, no permission row matches, so no data source is returned.
        /// </summary>
        public IQueryable<Databases> GetGroupPermittedDataSources(int groupId, List<string> includedPermissions)
        {
            return RepositoryContext.Databases
                .Where(x => GetGroupPermissions(groupId, includedPermissions).Select(y => y.DatabaseId).Contains(x.DatabaseId));
        }

        /// <summary>
        /// Domain ids are compared with the DatabaseId of the group's matching rows, as in the
        /// user-and-group version.
        /// </summary>
        public IQueryable<Domains> GetGroupPermittedDomains(int groupId, List<string> includedPermissions)
        {
            return RepositoryContext.Domains
                .Where(x => GetGroupPermissions(groupId, includedPermissions).Select(y => y.DatabaseId).Contains(x.DomainId));
        }

        /// <summary>
        /// Area ids are compared with the DatabaseId of the group's matching rows, as in the
        /// user-and-group version.
        /// </summary>
        public IQueryable<Areas> GetGroupPermittedAreas(int groupId, List<string> includedPermissions)
        {
            return RepositoryContext.Areas
                .Where(x => GetGroupPermissions(groupId, includedPermissions).Select(y => y.DatabaseId).Contains(x.AreaId));
        }

        /// <summary>
        /// Matches on all four values and ignores UserType. When databaseId is null, EF Core turns
        /// the comparison into IS NULL, so only rows with no data source match.
        /// </summary>
        public IQueryable<EntityFrameworkModel.Models.Permissions> GetUserPermission(int userId, int roleId, string objectType, int? databaseId)
        {
            return RepositoryContext.Permissions
                .Where(x => x.UserId == userId && x.RoleId == roleId && x.ObjectType == objectType && x.DatabaseId == databaseId);
        }

        /// <summary>
        /// Group counterpart of GetUserPermission. It keys on UserGroupId and also does not check
        /// UserType.
        /// </summary>
        public IQueryable<EntityFrameworkModel.Models.Permissions> GetGroupPermission(int groupId, int roleId, string objectType, int? databaseId)
        {
            return RepositoryContext.Permissions
                .Where(x => x.UserGroupId == groupId && x.RoleId == roleId && x.ObjectType == objectType && x.DatabaseId == databaseId);
        }

        /// <summary>
        /// Keeps rows for this data source plus repository-level rows (null DatabaseId and
        /// ObjectType "REPOSITORY"), then removes any excluded object types. An empty excluded list
        /// removes nothing. The includes load the direct user and each group's members together
        /// with their users.
        /// </summary>
        public IQueryable<EntityFrameworkModel.Models.Permissions> GetUsersAndGroupsDatabasePermissionsWithRoles(int databaseId, List<string> excludedPermissions)
        {
            return RepositoryContext.Permissions
                .Include(x => x.Role)
                .Include(x => x.UserGroup)
                .ThenInclude(x => x.UsersUserGroups)
                .ThenInclude(x => x.User)
                .Include(x => x.User)
                .Where(x => x.DatabaseId == databaseId || (x.DatabaseId == null && x.ObjectType.Equals("REPOSITORY")))
                .Where(x => !excludedPermissions.Contains(x.ObjectType));
        }

        /// <summary>
        /// Example: for user 7 with includedPermissions ["A"], a direct row needs UserId 7,
        /// UserType "USER" and ObjectType "A". A group row needs a UserGroupId among user 7's
        /// groups and ObjectType "A".
        /// </summary>
        private IQueryable<EntityFrameworkModel.Models.Permissions> GetUserAndGroupPermissions(int userId, List<string> includedPermissions)
        {
            // Group rows are not filtered on UserType here, unlike the direct-user branch; the
            // ObjectType filter sits inside the membership subquery, so a user with no group
            // memberships gets only direct rows.
            return RepositoryContext.Permissions
                .Where(x =>
                    x.UserId == userId && x.UserType.Equals("USER") && includedPermissions.Contains(x.ObjectType) ||
                    RepositoryContext.UsersUserGroups.Where(y => y.UserId == userId && includedPermissions.Contains(x.ObjectType))
                    .Select(y => y.UserGroupId)
                    .Any(y => y == x.UserGroupId));
        }

        /// <summary>
        /// Used by the three GetGroupPermitted methods. A row matches only if it belongs to this
        /// group, is typed "GROUP" and has an ObjectType in includedPermissions.
        /// </summary>
        private IQueryable<EntityFrameworkModel.Models.Permissions> GetGroupPermissions(int groupId, List<string> includedPermissions)
        {
            return RepositoryContext.Permissions
                .Where(x => x.UserGroupId == groupId && x.UserType.Equals("GROUP") && includedPermissions.Contains(x.ObjectType));
        }
    }
}
