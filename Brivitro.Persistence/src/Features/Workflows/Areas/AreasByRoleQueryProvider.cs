/*
 * Builds one deferred Entity Framework query of (area id, user id) pairs: the users who hold any
 * of the given roles on areas whose domain has the given type. A permission can reach an area in
 * three ways: granted on the area itself, on the area's domain, or on an ancestor area found
 * through CacheAreaAncestors. Each way is queried twice, once for permissions held by a user and
 * once for those held by a group, whose members are expanded through UsersUserGroups. The six
 * results are joined with Concat, so duplicates are kept.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using StewardHubQueryMappings = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Persistence.Features.Workflows.Areas
{
    using Permissions = Brivitro.Repository.EntityFrameworkModel.Models.Permissions;
    /// <summary>
    /// Nothing reaches the database here; the constructor only stores its arguments, and the query
    /// runs when the result of GetAreaRoles is enumerated.
    /// </summary>
    internal class AreasByRoleQueryProvider
    {
        private readonly RepositoryDbContext repositoryDbContext;
        /// <summary>
        /// Used through Contains in every permission filter, so an empty collection matches no
        /// permission rows and the whole result is empty.
        /// </summary>
        private readonly IEnumerable<int> roleIds;
        /// <summary>
        /// Compared with Area.Domain.Type in GetBaseAreasQuery, so only areas in domains of this
        /// type are considered.
        /// </summary>
        private readonly string domainType;

        /// <summary>
        /// Matched against Permission.ObjectType to pick permissions granted on a domain rather
        /// than on an area.
        /// </summary>
        private static readonly string domainTypeString =
            SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);

        private static readonly string areaTypeString =
            SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area);
        /// <summary>
        /// These two values are matched against Permission.UserType to separate grants held by a
        /// single user from grants held by a group.
        /// </summary>
        private static readonly string userType = PermissionUserTypeEnum.TypeToString(PermissionUserTypeEnum.PermissionUserType.User);
        private static readonly string groupType = PermissionUserTypeEnum.TypeToString(PermissionUserTypeEnum.PermissionUserType.Group);

        public AreasByRoleQueryProvider(
            RepositoryDbContext repositoryDbContext,
            IEnumerable<int> roleIds,
            string domainType)
        {
            this.repositoryDbContext = repositoryDbContext;
            this.roleIds = roleIds;
            this.domainType = domainType;
        }

        /// <summary>
        /// Concat keeps repeats, so a user with both a direct grant on an area and a grant on its
        /// domain appears twice for that area.
        /// </summary>
        public IQueryable<StewardHubQueryMappings.UserAssetQueryModel> GetAreaRoles()
        {
            return 
                GetUserPermittedQuery(GetArea)
                .Concat(GetGroupPermittedQuery(GetArea))
                .Concat(GetUserPermittedQuery(GetAreaInDomain))
                .Concat(GetGroupPermittedQuery(GetAreaInDomain))
                .Concat(GetUserPermittedQuery(GetNestedArea))
                .Concat(GetGroupPermittedQuery(GetNestedArea));
        }

        private static IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Areas> GetBaseAreasQuery(
            RepositoryDbContext repositoryDbContext,
            string domainType)
        {
            return repositoryDbContext.Areas.Where(a => a.Domain.Type == domainType);
        }

        /// <summary>
        /// GroupJoin followed by SelectMany acts as an inner join, so a group with no members adds
        /// no rows, and one group grant whose group has three members yields three rows, one per
        /// member's UserId.
        /// </summary>
        private IQueryable<StewardHubQueryMappings.UserAssetQueryModel> GetGroupPermittedQuery(
            Func<RepositoryDbContext, IEnumerable<int>, string, string, IQueryable<AreaPermissionJoin>> baseQuery)
        {
            var permittedAreasJoin =
                baseQuery(repositoryDbContext, roleIds, domainType, groupType);

            return permittedAreasJoin
                .GroupJoin(
                    repositoryDbContext.UsersUserGroups,
                    assets => assets.Permission.UserGroupId,
                    usersUserGroups => usersUserGroups.UserGroupId,
                    (assets, usersUserGroups) => new { assets, usersUserGroups })
                .SelectMany(res => res.usersUserGroups,
                    (res, usersUserGroups) => new StewardHubQueryMappings.UserAssetQueryModel
                    {
                        AssetId = res.assets.Area.AreaId,
                        UserId = usersUserGroups.UserId
                    });
        }

        /// <summary>
        /// Users are taken straight from Permission.UserId, with no group expansion.
        /// </summary>
        private IQueryable<StewardHubQueryMappings.UserAssetQueryModel> GetUserPermittedQuery(
            Func<RepositoryDbContext, IEnumerable<int>, string, string, IQueryable<AreaPermissionJoin>> baseQuery
            )
        {
            return baseQuery(repositoryDbContext, roleIds, domainType, userType)
                .Select(res => new StewardHubQueryMappings.UserAssetQueryModel
                {
                    AssetId = res.Area.AreaId,
                    UserId = res.Permission.UserId
                });
        }

        /// <summary>
        /// Permission.DatabaseId is compared with AreaId only where ObjectType is the area type, so
        /// DatabaseId is read as the id of the object named by ObjectType.
        /// </summary>
        private static IQueryable<AreaPermissionJoin> GetArea(
            RepositoryDbContext repositoryDbContext,
            IEnumerable<int> roleIds,
            string domainType,
            string permissionType)
        {
            var permittedAreasJoin = GetBaseAreasQuery(repositoryDbContext, domainType)
                .Join(
                    repositoryDbContext.Permissions,
                    area => area.AreaId,
                    permissions => permissions.DatabaseId,
                    (area, permissions) => new AreaPermissionJoin { Area = area, Permission = permissions })
                .Where(res =>
                    res.Permission.UserType == permissionType &&
                    res.Permission.ObjectType == areaTypeString &&
                    roleIds.Contains(res.Permission.RoleId));

            return permittedAreasJoin;
        }
        /// <summary>
        /// Joins on the area's DomainId, so a domain grant is applied to every area of that domain.
        /// </summary>
        private static IQueryable<AreaPermissionJoin> GetAreaInDomain(
            RepositoryDbContext repositoryDbContext,
            IEnumerable<int> roleIds,
            string domainType,
            string permissionType)
        {
            var permittedAreasJoin = GetBaseAreasQuery(repositoryDbContext, domainType)
                .Join(
                    repositoryDbContext.Permissions,
                    area => area.DomainId,
                    permissions => permissions.DatabaseId,
                    (area, permissions) => new AreaPermissionJoin { Area = area, Permission = permissions })
                .Where(res =>
                    res.Permission.UserType == permissionType &&
                    res.Permission.ObjectType == domainTypeString &&
                    roleIds.Contains(res.Permission.RoleId));

            return permittedAreasJoin;
        }
        /// <summary>
        /// Each row of CacheAreaAncestors pairs an area with one ancestor, so an area with two
        /// ancestors that both carry a matching grant yields two rows. Grants on the area itself
        /// come from GetArea, unless the cache also lists the area as its own ancestor.
        /// </summary>
        private static IQueryable<AreaPermissionJoin> GetNestedArea(
            RepositoryDbContext repositoryDbContext,
            IEnumerable<int> roleIds,
            string domainType,
            string permissionType)
        {
            var permittedAreasJoin = GetBaseAreasQuery(repositoryDbContext, domainType)
                .Join(
                    repositoryDbContext.CacheAreaAncestors,
                    area => area.AreaId,
                    cacheAreaAncestors => cacheAreaAncestors.AreaId,
                    (area, cacheAreaAncestors) => new { area, cacheAreaAncestors })
                .Join(
                    repositoryDbContext.Permissions,
                    areaWithCacheAreaAncestors => areaWithCacheAreaAncestors.cacheAreaAncestors.AncestorId,
                    permissions => permissions.DatabaseId,
                    (areaWithCacheAreaAncestors, permissions) =>
                        new { areaWithCacheAreaAncestors, permissions })
                .Where(res =>
                    res.permissions.UserType == permissionType &&
                    res.permissions.ObjectType == areaTypeString &&
                    roleIds.Contains(res.permissions.RoleId))
                .Select(res =>
                    new AreaPermissionJoin
                    {
                        Area = res.areaWithCacheAreaAncestors.area,
                        Permission = res.permissions
                    });

            return permittedAreasJoin;
        }

        /// <summary>
        /// A named type rather than an anonymous one, so that GetArea, GetAreaInDomain and
        /// GetNestedArea share one return type and fit the same Func parameter.
        /// </summary>
        private class AreaPermissionJoin
        {

            public Brivitro.Repository.EntityFrameworkModel.Models.Areas Area { get; set; }
            public Permissions Permission { get; set; }
        }
    }
}
