/*
 * Builds one deferred LINQ query listing which users hold a role from a given set on each glossary
 * term, as pairs of term id and user id. Seven static builders each join glossary terms to
 * permissions along one path: the row's own DatabaseId, a domain or area link, or an ancestor of a
 * linked area. The two projection methods turn a builder's rows into pairs, either reading the
 * user straight from a user-type permission or fanning a group-type permission out to every member
 * of that group. GetTermByAssigneeRoles runs all seven builders through both projections and
 * concatenates the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Workflows.Assets.Terms
{
    using Permissions = Brivitro.Repository.EntityFrameworkModel.Models.Permissions;
    /// <summary>
    /// Holds a context and a role set and hands out an IQueryable; the database is only hit when
    /// the caller enumerates the result of GetTermByAssigneeRoles.
    /// </summary>
    internal class TermsByRoleQueryProvider
    {
        private readonly RepositoryDbContext repositoryDbContext;
        /// <summary>
        /// Kept as the caller's sequence and captured inside every Where clause, so it is read when
        /// the query is translated and executed, not when this object is constructed; an empty
        /// sequence makes every branch, and so the whole result, empty.
        /// </summary>
        private readonly IEnumerable<int> roleIds;
        
        public TermsByRoleQueryProvider(RepositoryDbContext repositoryDbContext, IEnumerable<int> roleIds)
        {
            this.repositoryDbContext = repositoryDbContext;
            this.roleIds = roleIds;
        }
        /// <summary>
        /// Returns fourteen branches, seven path builders times the user and group projections,
        /// joined with Concat, which keeps duplicates. A user who reaches the same term by two
        /// paths, for example directly and through a group, or through a domain and an area,
        /// appears once per path, so callers wanting distinct pairs must deduplicate themselves.
        /// </summary>
        public IQueryable<UserAssetQueryModel> GetTermByAssigneeRoles()
        {
            return GetUserPermittedQuery(GetGlossary)
                .Concat(GetGroupPermittedQuery(GetGlossary))
                .Concat(GetUserPermittedQuery(GetGlossaryInDomain))
                .Concat(GetGroupPermittedQuery(GetGlossaryInDomain))
                .Concat(GetUserPermittedQuery(GetGlossaryInArea))
                .Concat(GetGroupPermittedQuery(GetGlossaryInArea))
                .Concat(GetUserPermittedQuery(GetGlossaryInNestedArea))
                .Concat(GetGroupPermittedQuery(GetGlossaryInNestedArea))
                .Concat(GetUserPermittedQuery(GetTermInDomain))
                .Concat(GetGroupPermittedQuery(GetTermInDomain))
                .Concat(GetUserPermittedQuery(GetTermInArea))
                .Concat(GetGroupPermittedQuery(GetTermInArea))
                .Concat(GetUserPermittedQuery(GetTermInNestedArea))
                .Concat(GetGroupPermittedQuery(GetTermInNestedArea));
        }
        
        /// <summary>
        /// These strings are compared against the ObjectType columns of permissions and of domain
        /// and area links. They are static readonly, so they are set once during type
        /// initialization and are ready before any instance method runs, even though they are
        /// declared after GetTermByAssigneeRoles.
        /// </summary>
        private static readonly string termTypeString = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
        private static readonly string glossaryTypeString = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary);
        private static readonly string domainTypeString = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);
        private static readonly string areaTypeString = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area);
        /// <summary>
        /// Values compared with Permission.UserType; each builder receives one of them, so a single
        /// builder yields either user-type or group-type permission rows, never both.
        /// </summary>
        private static readonly string userType = PermissionUserTypeEnum.TypeToString(PermissionUserTypeEnum.PermissionUserType.User);
        private static readonly string groupType = PermissionUserTypeEnum.TypeToString(PermissionUserTypeEnum.PermissionUserType.Group);

        /// <summary>
        /// Expands group permissions into per-user rows. The GroupJoin followed by a SelectMany
        /// over the matched members acts as an inner join: a permission whose UserGroupId has no
        /// UsersUserGroups rows yields nothing. A group with three members yields three pairs, each
        /// with the same TermId.
        /// </summary>
        private IQueryable<UserAssetQueryModel> GetGroupPermittedQuery(Func<RepositoryDbContext, IEnumerable<int>, string, IQueryable<TermPermissionJoin>> baseQuery)
        {
            // Passing groupType restricts the builder to permissions granted to a group, so
            // Permission.UserGroupId is the key that is meaningful here.
            var basicJoinQuery = baseQuery(repositoryDbContext, roleIds, groupType);
            var users = repositoryDbContext.UsersUserGroups;
            return basicJoinQuery
                .GroupJoin(users, assets => assets.Permission.UserGroupId, usersUserGroup => usersUserGroup.UserGroupId, (assets, usersUserGroup) => new { assets, usersUserGroup })
                .SelectMany(res => res.usersUserGroup, (res, usersUserGroup) => new UserAssetQueryModel
                {
                    AssetId = res.assets.Term.TermId,
                    UserId = usersUserGroup.UserId
                });
        }

        /// <summary>
        /// Projects user-type permission rows directly, taking UserId from the permission itself,
        /// with one output pair per matching permission row.
        /// </summary>
        private IQueryable<UserAssetQueryModel> GetUserPermittedQuery(Func<RepositoryDbContext, IEnumerable<int>, string, IQueryable<TermPermissionJoin>> baseQuery)
        {
            return baseQuery(repositoryDbContext, roleIds, userType)
                .Select(res => new UserAssetQueryModel
                {
                    AssetId = res.Term.TermId,
                    UserId = res.Permission.UserId
                });
        }

        /// <summary>
        /// Direct path: a permission whose DatabaseId equals the term row's DatabaseId and whose
        /// ObjectType is the glossary type. Every term sharing that DatabaseId is matched, so one
        /// glossary permission yields one row per such term.
        /// </summary>
        private static IQueryable<TermPermissionJoin> GetGlossary(RepositoryDbContext repositoryDbContext, IEnumerable<int> roleIds, string permissionType)
        {
            return repositoryDbContext.GlossaryTerms.Join(repositoryDbContext.Permissions, glossaryTerm => glossaryTerm.DatabaseId
                , permission => permission.DatabaseId
                , (glossaryTerm, permission) => new TermPermissionJoin
                {
                    Term = glossaryTerm
                    , Permission = permission
                })
                .Where(res => res.Permission.UserType == permissionType &&
                              res.Permission.ObjectType == glossaryTypeString &&
                              roleIds.Contains(res.Permission.RoleId));
        }

        /// <summary>
        /// Domain path for glossaries: the term's DatabaseId is matched to a domain link's
        /// ObjectId, and that link must be of glossary type. Its DomainId is then matched to a
        /// permission's DatabaseId, and that permission must be of domain type. Both ObjectType
        /// checks are needed, because ids from different object kinds are compared in the same
        /// columns.
        /// </summary>
        private static IQueryable<TermPermissionJoin> GetGlossaryInDomain(RepositoryDbContext repositoryDbContext, IEnumerable<int> roleIds, string permissionType)
        {
            return repositoryDbContext.GlossaryTerms.Join(repositoryDbContext.DomainLinks, glossaryTerm => glossaryTerm.DatabaseId, domainLink => domainLink.ObjectId
            , (glossaryTerm, domainLink) => new
            {
                glossaryTerm
                ,domainLink
            }).Join(repositoryDbContext.Permissions, glossaryTermWithDomainLink => glossaryTermWithDomainLink.domainLink.DomainId
            , permission => permission.DatabaseId
            , (glossaryTermWithDomainLink, permission) => new
            {
                glossaryTermWithDomainLink
                ,permission
            }).Where(res => res.permission.UserType == permissionType 
                            && res.permission.ObjectType == domainTypeString 
                            && roleIds.Contains(res.permission.RoleId) 
                            && res.glossaryTermWithDomainLink.domainLink.ObjectType == glossaryTypeString)
            .Select(res => new TermPermissionJoin
            {
                Term = res.glossaryTermWithDomainLink.glossaryTerm
                ,Permission = res.permission
            });
        }

        /// <summary>
        /// Same shape as GetGlossaryInDomain but through AreaLinks. The permission must sit on the
        /// directly linked area, the one whose id is the link's AreaId, and must be of area type.
        /// </summary>
        private static IQueryable<TermPermissionJoin> GetGlossaryInArea(RepositoryDbContext repositoryDbContext, IEnumerable<int> roleIds, string permissionType)
        {
            return repositoryDbContext.GlossaryTerms.Join(repositoryDbContext.AreaLinks, glossaryTerm => glossaryTerm.DatabaseId, areaLink => areaLink.ObjectId
                , (glossaryTerm, areaLink) => new
                {
                    glossaryTerm
                    ,areaLink
                }).Join(repositoryDbContext.Permissions, glossaryTermWithAreaLink => glossaryTermWithAreaLink.areaLink.AreaId
                , permission => permission.DatabaseId
                , (glossaryTermWithAreaLink, permission) => new
                {
                    glossaryTermWithAreaLink
                    ,permission
                }).Where(res => res.permission.UserType == permissionType 
                                && res.permission.ObjectType == areaTypeString 
                                && roleIds.Contains(res.permission.RoleId)
                                && res.glossaryTermWithAreaLink.areaLink.ObjectType == glossaryTypeString)
                .Select(res => new TermPermissionJoin
                {
                    Term = res.glossaryTermWithAreaLink.glossaryTerm
                    ,Permission = res.permission
                });
        }

        /// <summary>
        /// Inherited area path for glossaries. The linked area's AreaId is expanded through
        /// CacheAreaAncestors, and the permission is matched on AncestorId. For example, a glossary
        /// linked to area 7 with ancestor rows (7,3) and (7,1) matches an area permission on 3 or
        /// on 1 whose role is in roleIds. Each matching ancestor gives its own row.
        /// </summary>
        private static IQueryable<TermPermissionJoin> GetGlossaryInNestedArea(RepositoryDbContext repositoryDbContext, IEnumerable<int> roleIds, string permissionType)
        {
            return repositoryDbContext.GlossaryTerms.Join(repositoryDbContext.AreaLinks, glossaryTerm => glossaryTerm.DatabaseId, areaLink => areaLink.ObjectId
                    , (glossaryTerm, areaLink) => new
                    {
                        glossaryTerm
                        , areaLink
                    })
                .Join(repositoryDbContext.CacheAreaAncestors, glossaryTermsAreaLink => glossaryTermsAreaLink.areaLink.AreaId, cacheAreaAncestor => cacheAreaAncestor.AreaId
                    , (glossaryTermWithAreaLink, cacheAreaAncestor) => new
                    {
                        glossaryTermWithAreaLink
                        , cacheAreaAncestor
                    })
                .Join(repositoryDbContext.Permissions, glossaryTermWithAreaLinkWithCacheAreaAncestor => glossaryTermWithAreaLinkWithCacheAreaAncestor.cacheAreaAncestor.AncestorId
                    , permission => permission.DatabaseId
                    , (glossaryTermWithAreaLinkWithCacheAreaAncestor, permission) => new
                    {
                        glossaryTermWithAreaLinkWithCacheAreaAncestor
                        , permission
                    })
                .Where(res => res.permission.UserType == permissionType 
                              && res.permission.ObjectType == areaTypeString 
                              && roleIds.Contains(res.permission.RoleId) 
                              && res.glossaryTermWithAreaLinkWithCacheAreaAncestor.glossaryTermWithAreaLink.areaLink.ObjectType == glossaryTypeString)
                .Select(res => new TermPermissionJoin
                {
                    Term = res.glossaryTermWithAreaLinkWithCacheAreaAncestor.glossaryTermWithAreaLink.glossaryTerm
                    ,Permission = res.permission
                });
        }

        /// <summary>
        /// Term-level domain path. It differs from GetGlossaryInDomain in two ways: the link is
        /// matched on TermId rather than DatabaseId, and the link's ObjectType must be the term
        /// type. Swapping either one would match links that belong to glossaries instead.
        /// </summary>
        private static IQueryable<TermPermissionJoin> GetTermInDomain(RepositoryDbContext repositoryDbContext, IEnumerable<int> roleIds, string permissionType)
        {
            return repositoryDbContext.GlossaryTerms.Join(repositoryDbContext.DomainLinks, glossaryTerm => glossaryTerm.TermId, domainLink => domainLink.ObjectId
                , (glossaryTerm, domainLink) => new
                {
                    glossaryTerm
                    ,domainLink
                })
                .Join(repositoryDbContext.Permissions, glossaryTermWithDomainLink => glossaryTermWithDomainLink.domainLink.DomainId
                    , permission => permission.DatabaseId
                    , (glossaryTermWithDomainLink, permission) => new
                    {
                        glossaryTermWithDomainLink
                        ,permission
                    })
                .Where(res => res.permission.UserType == permissionType 
                              && res.permission.ObjectType == domainTypeString 
                              && roleIds.Contains(res.permission.RoleId) 
                              && res.glossaryTermWithDomainLink.domainLink.ObjectType == termTypeString)
                .Select(res => new TermPermissionJoin
                {
                    Term = res.glossaryTermWithDomainLink.glossaryTerm
                    ,Permission = res.permission
                });
        }
        
        /// <summary>
        /// Term-level area path. A term's TermId is matched to an area link of term type, and the
        /// permission must sit directly on that link's AreaId.
        /// </summary>
        private static IQueryable<TermPermissionJoin> GetTermInArea(RepositoryDbContext repositoryDbContext, IEnumerable<int> roleIds, string permissionType)
        {
            return repositoryDbContext.GlossaryTerms.Join(repositoryDbContext.AreaLinks, glossaryTerm => glossaryTerm.TermId, areaLink => areaLink.ObjectId
                    , (glossaryTerm, areaLink) => new
                {
                    glossaryTerm
                        ,areaLink
                })
                .Join(repositoryDbContext.Permissions, glossaryTermWithAreaLink => glossaryTermWithAreaLink.areaLink.AreaId
                    , permission => permission.DatabaseId
                    , (glossaryTermWithAreaLink, permission) => new
                    {
                        glossaryTermWithAreaLink
                        ,permission
                    })
                .Where(res => res.permission.UserType == permissionType 
                              && res.permission.ObjectType == areaTypeString 
                              && roleIds.Contains(res.permission.RoleId) 
                              && res.glossaryTermWithAreaLink.areaLink.ObjectType == termTypeString)
                .Select(res => new TermPermissionJoin
                {
                    Term = res.glossaryTermWithAreaLink.glossaryTerm
                    ,Permission = res.permission
                });
        }

        /// <summary>
        /// Term-level inherited area path, combining the TermId link of GetTermInArea with the
        /// ancestor expansion of GetGlossaryInNestedArea. A term linked to area 7 is matched by
        /// area-type permissions on any AncestorId recorded for 7.
        /// </summary>
        private static IQueryable<TermPermissionJoin> GetTermInNestedArea(RepositoryDbContext repositoryDbContext, IEnumerable<int> roleIds, string permissionType)
        {
            return repositoryDbContext.GlossaryTerms.Join(repositoryDbContext.AreaLinks, glossaryTerm => glossaryTerm.TermId, areaLink => areaLink.ObjectId
                    , (glossaryTerm, areaLink) => new
                    {
                        glossaryTerm
                        , areaLink
                    })
                .Join(repositoryDbContext.CacheAreaAncestors, glossaryTermWithAreaLink => glossaryTermWithAreaLink.areaLink.AreaId, cacheAreaAncestor => cacheAreaAncestor.AreaId
                    , (glossaryTermWithAreaLink, cacheAreaAncestor) => new
                    {
                        glossaryTermWithAreaLink
                        , cacheAreaAncestor
                    })
                .Join(repositoryDbContext.Permissions, glossaryTermWithAreaLinkWithCacheAreaAncestor => glossaryTermWithAreaLinkWithCacheAreaAncestor.cacheAreaAncestor.AncestorId
                    , permission => permission.DatabaseId
                    , (glossaryTermWithAreaLinkWithCacheAreaAncestor, permission) => new
                    {
                        glossaryTermWithAreaLinkWithCacheAreaAncestor
                        , permission
                    })
                .Where(res => res.permission.UserType == permissionType 
                              && res.permission.ObjectType == areaTypeString 
                              && roleIds.Contains(res.permission.RoleId) 
                              && res.glossaryTermWithAreaLinkWithCacheAreaAncestor.glossaryTermWithAreaLink.areaLink.ObjectType == termTypeString)
                .Select(res => new TermPermissionJoin
                {
                    Term = res.glossaryTermWithAreaLinkWithCacheAreaAncestor.glossaryTermWithAreaLink.glossaryTerm
                    ,Permission = res.permission
                });
        }
        /// <summary>
        /// A named pair type rather than an anonymous one, so all seven builders share the Func
        /// signature taken by the two projection methods. Because it is built inside Select as a
        /// member initializer, the query provider can still translate later accesses like
        /// Term.TermId and Permission.UserGroupId.
        /// </summary>
        private class TermPermissionJoin
        {
            public GlossaryTerms Term { get; set; }
            public Permissions Permission { get; set; }
        }
    }
}
