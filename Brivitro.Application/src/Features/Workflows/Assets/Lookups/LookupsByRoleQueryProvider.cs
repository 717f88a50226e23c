/*
 * Builds a single deferred LINQ query that pairs lookups with the users who hold a permission
 * under any of a given set of roles. Seven static path builders each join lookups to permission
 * rows by a different route. Three reach a lookup through its database: directly, by domain, and
 * by area or ancestor area. Three reach it through a domain or area link on the lookup itself.
 * Each builder returns LookupPermissionJoin pairs filtered by user type, object type and role.
 * GetUserPermittedQuery and GetGroupPermittedQuery turn those pairs into asset and user rows, and
 * the group version expands each group into its members. GetLookupsByAssigneeRoles concatenates
 * all fourteen builder and projection combinations, and nothing runs until the caller enumerates
 * the result.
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

namespace Brivitro.Application.Features.Workflows.Assets.Lookups
{
    using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;
    using Permissions = Brivitro.Repository.EntityFrameworkModel.Models.Permissions;
    /// <summary>
    /// Holds no state beyond the two constructor values. Each call to GetLookupsByAssigneeRoles
    /// builds a fresh query tree over the same context and roleIds, so repeated calls are
    /// independent of one another.
    /// </summary>
    public class LookupsByRoleQueryProvider
    {
        /// <summary>
        /// Every path builder and the UsersUserGroups join draw their sets from this one context,
        /// which lets the concatenated branches be composed into one query against the same
        /// database.
        /// </summary>
        private readonly RepositoryDbContext repositoryDbContext;
        /// <summary>
        /// Captured by every Where clause and read only when the query is translated, not when it
        /// is built, so later changes to a mutable collection passed in affect the result. Contains
        /// only tests membership, so order and duplicates in this sequence do not change which rows
        /// match.
        /// </summary>
        private readonly IEnumerable<int> roleIds;

        /// <summary>
        /// Nothing is queried here; the context and roleIds are kept for the deferred query built
        /// by GetLookupsByAssigneeRoles, so both must outlive its enumeration.
        /// </summary>
        public LookupsByRoleQueryProvider(RepositoryDbContext repositoryDbContext, IEnumerable<int> roleIds)
        {
            this.repositoryDbContext = repositoryDbContext;
            this.roleIds = roleIds;
        }

        /// <summary>
        /// Type strings are computed once per process and compared as text with the ObjectType and
        /// UserType columns, so they must match exactly what is stored.
        /// </summary>
        private static readonly string lookupTypeString = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup);
        /// <summary>
        /// Serves two roles: it tags database-scoped permission rows in GetDatabase, and it marks
        /// domain and area link rows whose ObjectId refers to a database in the database-based
        /// paths.
        /// </summary>
        private static readonly string databaseTypeString = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);
        private static readonly string domainTypeString = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);
        /// <summary>
        /// Tags permission rows for both the direct-area and the nested-area paths. Those two paths
        /// differ only in whether CacheAreaAncestors sits between the area link and the permission.
        /// </summary>
        private static readonly string areaTypeString = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area);
        
        /// <summary>
        /// Passed as permissionType, this and groupType split the same permission table into
        /// direct-user rows and group rows. A row whose UserType matches neither string appears in
        /// no branch.
        /// </summary>
        private static readonly string userType = PermissionUserTypeEnum.TypeToString(PermissionUserTypeEnum.PermissionUserType.User);
        private static readonly string groupType = PermissionUserTypeEnum.TypeToString(PermissionUserTypeEnum.PermissionUserType.Group);

        /// <summary>
        /// The first eight branches reach a lookup through its DatabaseId and the last six through
        /// its LookupId. No branch matches a permission to a lookup without a domain or area link,
        /// so lookupTypeString is compared only against link rows.
        /// </summary>
        public IQueryable<StewardHubQueryMappings.UserAssetQueryModel> GetLookupsByAssigneeRoles()
        {
            // Concat becomes UNION ALL, so one user reached by several paths, or by several
            // matching roles, appears once per path; callers that need unique user and lookup
            // pairs must apply Distinct themselves. Order is not meaningful, and an empty roleIds
            // set yields an empty result because every branch filters on it.
            return GetUserPermittedQuery(GetDatabase)
                    .Concat(GetGroupPermittedQuery(GetDatabase))
                    .Concat(GetUserPermittedQuery(GetDatabaseInDomain))
                    .Concat(GetGroupPermittedQuery(GetDatabaseInDomain))
                    .Concat(GetUserPermittedQuery(GetDatabaseInArea))
                    .Concat(GetGroupPermittedQuery(GetDatabaseInArea))
                    .Concat(GetUserPermittedQuery(GetDatabaseInNestedArea))
                    .Concat(GetGroupPermittedQuery(GetDatabaseInNestedArea))

                    .Concat(GetUserPermittedQuery(GetLookupInDomain))
                    .Concat(GetGroupPermittedQuery(GetLookupInDomain))
                    .Concat(GetUserPermittedQuery(GetLookupInArea))
                    .Concat(GetGroupPermittedQuery(GetLookupInArea))
                    .Concat(GetUserPermittedQuery(GetLoookupInNestedArea))
                    .Concat(GetGroupPermittedQuery(GetLoookupInNestedArea));
        }

        /// <summary>
        /// Expands group permissions into one row per member. The GroupJoin followed by SelectMany
        /// over the members acts as an inner join, so a group with no members contributes nothing
        /// rather than a row with no user.
        /// </summary>
        private IQueryable<StewardHubQueryMappings.UserAssetQueryModel> GetGroupPermittedQuery(
            Func<RepositoryDbContext, IEnumerable<int>, string, IQueryable<LookupPermissionJoin>> baseQuery)
        {
            // The GroupJoin key is the permission's UserGroupId, and each output UserId comes from
            // the membership row, not from the permission. For example, a group permission on a
            // database holding two lookups, with a group of three members, yields six rows. A user
            // who belongs to two granted groups gets duplicate rows.
            return baseQuery(repositoryDbContext, roleIds, groupType)
                            .GroupJoin(
                                repositoryDbContext.UsersUserGroups,
                                assets => assets.Permission.UserGroupId,
                                usersUserGroup => usersUserGroup.UserGroupId,
                                (res, usersUserGroup) => new { assets = res, usersUserGroup = usersUserGroup }
                            )
                            .SelectMany(
                                res => res.usersUserGroup,
                                (res, usersUserGroup) => new StewardHubQueryMappings.UserAssetQueryModel
                                {
                                    AssetId = res.assets.Lookup.LookupId,
                                    UserId = usersUserGroup.UserId
                                }
                            );
        }

        /// <summary>
        /// Direct user permissions map straight to rows; UserId is taken from the permission, so a
        /// row is produced only for permissions whose UserType equals the user type string.
        /// </summary>
        private IQueryable<StewardHubQueryMappings.UserAssetQueryModel> GetUserPermittedQuery(
            Func<RepositoryDbContext, IEnumerable<int>, string, IQueryable<LookupPermissionJoin>> baseQuery)
        {
            // Each path row becomes exactly one output row. A user granted the same database under
            // two of the requested roles therefore gets two identical AssetId and UserId rows for
            // every lookup in that database.
            return baseQuery(repositoryDbContext, roleIds, userType)
                .Select(res => new StewardHubQueryMappings.UserAssetQueryModel
                {
                    AssetId = res.Lookup.LookupId,
                    UserId = res.Permission.UserId
                }
            );
        }

        /// <summary>
        /// Permission granted on the lookup's own database. The join pairs each lookup with every
        /// permission row whose DatabaseId equals its DatabaseId, and the filter then keeps
        /// database-scoped rows for the given roles.
        /// </summary>
        private static IQueryable<LookupPermissionJoin> GetDatabase(RepositoryDbContext repositoryDbContext,
            IEnumerable<int> roleIds, string permissionType)
        {
            // This is an inner join keyed on the lookup's DatabaseId, not its LookupId, so every
            // lookup in one database receives the same permissions. A lookup whose database has no
            // permission rows drops out. For example, database 7 holding lookups 1 and 2 plus one
            // matching user permission gives two rows.
            return repositoryDbContext.Lookups.Join(repositoryDbContext.Permissions,
                    lookup => lookup.DatabaseId,
                    permission => permission.DatabaseId,
                    (lookup, permission) => new LookupPermissionJoin
                    {
                        Lookup = lookup,
                        Permission = permission
                    })
            .Where(res => res.Permission.UserType == permissionType && res.Permission.ObjectType == databaseTypeString
                          && roleIds.Contains(res.Permission.RoleId));
        }

        /// <summary>
        /// Chains two inner joins. The lookup's DatabaseId is matched to a domain link's ObjectId,
        /// then the link's DomainId is compared with the permission's DatabaseId column, and only
        /// rows tagged domainTypeString are kept. The link ObjectType check matters because
        /// ObjectId alone does not say what kind of object is linked. Without it, a lookup link
        /// with the same number as a database would grant access here.
        /// </summary>
        private static IQueryable<LookupPermissionJoin> GetDatabaseInDomain(RepositoryDbContext repositoryDbContext,
            IEnumerable<int> roleIds, string permissionType)
        {
            return repositoryDbContext.Lookups
                .Join(repositoryDbContext.DomainLinks,
                    lookup => lookup.DatabaseId,
                    domainLink => domainLink.ObjectId,
                    (lookup, domainLink) => new
                    {
                        lookup,
                        domainLink
                    })
                .Join(repositoryDbContext.Permissions,
                    lookupDomainLink => lookupDomainLink.domainLink.DomainId,
                    permission => permission.DatabaseId,
                    (lookupDomainLink, permission) => new
                    {
                        lookupDomainLink,
                        permission
                    })
                .Where(res => res.permission.UserType == permissionType && res.permission.ObjectType == domainTypeString
                              && roleIds.Contains(res.permission.RoleId)
                              && res.lookupDomainLink.domainLink.ObjectType == databaseTypeString)
                .Select(res => new LookupPermissionJoin
                {
                    Lookup = res.lookupDomainLink.lookup,
                    Permission = res.permission
                });
        }

        /// <summary>
        /// Mirrors GetDatabaseInDomain with area links. A database linked to two areas that both
        /// carry a matching permission yields one row per area, and those rows are not merged.
        /// </summary>
        private static IQueryable<LookupPermissionJoin> GetDatabaseInArea(RepositoryDbContext repositoryDbContext,
            IEnumerable<int> roleIds, string permissionType)
        {
            return repositoryDbContext.Lookups
                .Join(repositoryDbContext.AreaLinks,
                    lookup => lookup.DatabaseId,
                    areaLink => areaLink.ObjectId,
                    (lookup, areaLink) => new
                    {
                        lookup,
                        areaLink
                    })
                .Join(repositoryDbContext.Permissions,
                    lookupAreaLink => lookupAreaLink.areaLink.AreaId,
                    permission => permission.DatabaseId,
                    (lookupAreaLink, permission) => new
                    {
                        lookupAreaLink,
                        permission
                    })
                .Where(res => res.permission.UserType == permissionType && res.permission.ObjectType == areaTypeString
                              && roleIds.Contains(res.permission.RoleId)
                              && res.lookupAreaLink.areaLink.ObjectType == databaseTypeString)
                .Select(res => new LookupPermissionJoin
                {
                    Lookup = res.lookupAreaLink.lookup,
                    Permission = res.permission
                });
        }

        /// <summary>
        /// Reaches a lookup through its database's area and then every ancestor of that area listed
        /// in CacheAreaAncestors. If the cache lists an area as its own ancestor, rows here repeat
        /// those of GetDatabaseInArea; they are not removed.
        /// </summary>
        private static IQueryable<LookupPermissionJoin> GetDatabaseInNestedArea(
            RepositoryDbContext repositoryDbContext,
            IEnumerable<int> roleIds, string permissionType)
        {
            // Three inner joins run in turn: lookup to area link, area to each of its ancestor
            // rows, and ancestor to permission. For example, a database linked to area 5, with
            // cache rows listing 3 and 1 as ancestors of 5, gets one row per matching permission
            // on area 3 or area 1. An area with no cache rows contributes nothing here.
            return repositoryDbContext.Lookups
                .Join(repositoryDbContext.AreaLinks,
                    lookup => lookup.DatabaseId,
                    areaLink => areaLink.ObjectId,
                    (lookup, areaLink) => new
                    {
                        lookup,
                        areaLink
                    })
                .Join(repositoryDbContext.CacheAreaAncestors,
                    lookupAreaLink => lookupAreaLink.areaLink.AreaId,
                    cacheAreaAncestor => cacheAreaAncestor.AreaId,
                    (lookupAreaLink, cacheAreaAncestor) => new
                    {
                        lookupAreaLink,
                        cacheAreaAncestor
                    })
                .Join(repositoryDbContext.Permissions,
                    lookupAreaLinkWithCacheAreaAncestor => lookupAreaLinkWithCacheAreaAncestor.cacheAreaAncestor
                        .AncestorId,
                    permission => permission.DatabaseId,
                    (lookupAreaLinkWithCacheAreaAncestor, permission) => new
                    {
                        lookupAreaLinkWithCacheAreaAncestor,
                        permission
                    })
                .Where(res => res.permission.UserType == permissionType && res.permission.ObjectType == areaTypeString
                              && roleIds.Contains(res.permission.RoleId) && res
                                  .lookupAreaLinkWithCacheAreaAncestor.lookupAreaLink.areaLink.ObjectType ==
                              databaseTypeString)
                .Select(res => new LookupPermissionJoin
                {
                    Lookup = res.lookupAreaLinkWithCacheAreaAncestor.lookupAreaLink.lookup,
                    Permission = res.permission
                });
        }

        /// <summary>
        /// Keys on LookupId rather than DatabaseId, so a domain grant reaches only the lookup it is
        /// linked to, not the other lookups in the same database. The lookupTypeString check on the
        /// link keeps a database link that happens to share the same number from being treated as a
        /// lookup link.
        /// </summary>
        private static IQueryable<LookupPermissionJoin> GetLookupInDomain(RepositoryDbContext repositoryDbContext,
            IEnumerable<int> roleIds, string permissionType)
        {
            return repositoryDbContext.Lookups
                .Join(repositoryDbContext.DomainLinks,
                    lookup => lookup.LookupId,
                    domainLink => domainLink.ObjectId,
                    (lookup, domainLink) => new
                    {
                        lookup,
                        domainLink
                    })
                .Join(repositoryDbContext.Permissions,
                    lookupWithDomainLink => lookupWithDomainLink.domainLink.DomainId,
                    permission => permission.DatabaseId,
                    (lookupWithDomainLink, permission) => new
                    {
                        lookupWithDomainLink,
                        permission
                    })
                .Where(res => res.permission.UserType == permissionType && res.permission.ObjectType == domainTypeString
                              && roleIds.Contains(res.permission.RoleId) && res
                                  .lookupWithDomainLink.domainLink.ObjectType == lookupTypeString)
                .Select(res => new LookupPermissionJoin
                {
                    Lookup = res.lookupWithDomainLink.lookup,
                    Permission = res.permission
                });
        }

        /// <summary>
        /// Matches GetDatabaseInArea except that the lookup's own id is joined to the area link,
        /// and the link must be tagged as a lookup.
        /// </summary>
        private static IQueryable<LookupPermissionJoin> GetLookupInArea(RepositoryDbContext repositoryDbContext,
            IEnumerable<int> roleIds, string permissionType)
        {
            return repositoryDbContext.Lookups
                .Join(repositoryDbContext.AreaLinks,
                    lookup => lookup.LookupId,
                    areaLink => areaLink.ObjectId,
                    (lookup, areaLink) => new
                    {
                        lookup,
                        areaLink
                    })
                .Join(repositoryDbContext.Permissions,
                    lookupWithAreaLink => lookupWithAreaLink.areaLink.AreaId,
                    permission => permission.DatabaseId,
                    (lookupWithAreaLink, permission) => new
                    {
                        lookupWithAreaLink,
                        permission
                    })
                .Where(res => res.permission.UserType == permissionType && res.permission.ObjectType == areaTypeString
                              && roleIds.Contains(res.permission.RoleId)
                              && res.lookupWithAreaLink.areaLink.ObjectType == lookupTypeString)
                .Select(res => new LookupPermissionJoin
                {
                    Lookup = res.lookupWithAreaLink.lookup,
                    Permission = res.permission
                });
        }

        /// <summary>
        /// Same as GetDatabaseInNestedArea but the lookup itself is linked to the area. Results
        /// depend on CacheAreaAncestors being current; a stale cache silently drops or adds
        /// inherited access.
        /// </summary>
        private static IQueryable<LookupPermissionJoin> GetLoookupInNestedArea(
            RepositoryDbContext repositoryDbContext, IEnumerable<int> roleIds, string permissionType)
        {
            // Differs from GetLookupInArea only by the CacheAreaAncestors step. A lookup linked to
            // an area that has no ancestor rows therefore appears only through GetLookupInArea. As
            // in the other builders, the ancestor id is compared with the permission's DatabaseId
            // column.
            return repositoryDbContext.Lookups
                .Join(repositoryDbContext.AreaLinks,
                    lookup => lookup.LookupId,
                    areaLink => areaLink.ObjectId,
                    (lookup, areaLink) => new
                    {
                        lookup,
                        areaLink
                    })
                .Join(repositoryDbContext.CacheAreaAncestors,
                    lookupWithAreaLink => lookupWithAreaLink.areaLink.AreaId,
                    cacheAreaAncestor => cacheAreaAncestor.AreaId,
                    (lookupWithAreaLink, cacheAreaAncestor) => new
                    {
                        lookupWithAreaLink,
                        cacheAreaAncestor
                    })
                .Join(repositoryDbContext.Permissions,
                    lookupWithAreaLinkWithCacheAreaAncestor => lookupWithAreaLinkWithCacheAreaAncestor.cacheAreaAncestor
                        .AncestorId,
                    p => p.DatabaseId,
                    (lookupWithAreaLinkWithCacheAreaAncestor, permission) => new
                    {
                        lookupWithAreaLinkWithCacheAreaAncestor,
                        permission
                    })
                .Where(res => res.permission.UserType == permissionType && res.permission.ObjectType == areaTypeString
                              && roleIds.Contains(res.permission.RoleId) && res
                                  .lookupWithAreaLinkWithCacheAreaAncestor.lookupWithAreaLink.areaLink.ObjectType ==
                              lookupTypeString)
                .Select(res => new LookupPermissionJoin
                {
                    Lookup = res.lookupWithAreaLinkWithCacheAreaAncestor.lookupWithAreaLink.lookup,
                    Permission = res.permission
                });
        }

        /// <summary>
        /// Common shape for every branch, letting the user and group projections be shared across
        /// all paths to a lookup.
        /// </summary>
        private class LookupPermissionJoin
        {
            /// <summary>
            /// Both properties are assigned only inside the path builders' projections and read
            /// again by later Where, GroupJoin and Select steps. Keeping them as plain settable
            /// members lets the query provider follow them back to the joined entities rather than
            /// evaluating them in memory.
            /// </summary>
            public Lookups Lookup { get; set; }
            public Permissions Permission { get; set; }
        }
    }
}
