/*
 * Builds a deferred query of domain-and-user pairs for domains of one type, where the user holds
 * one of the given roles on the domain. Direct user permissions and group permissions are queried
 * separately and appended, with group permissions expanded to each member of the group. Nothing
 * runs until the caller enumerates the returned query.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Application.Features.Workflows.Assets.Domains;
using Domains = Brivitro.Repository.EntityFrameworkModel.Models.Domains;

internal class DomainsByRoleQueryProvider
{
    /// <summary>
    /// Computed once per process and shared by all instances; these compare against the string
    /// columns of each permission row.
    /// </summary>
    private static readonly string domainTypeString = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);
    private static readonly string userType = PermissionUserTypeEnum.TypeToString(PermissionUserTypeEnum.PermissionUserType.User);
    private static readonly string groupType = PermissionUserTypeEnum.TypeToString(PermissionUserTypeEnum.PermissionUserType.Group);

    private readonly RepositoryDbContext repositoryDbContext;
    /// <summary>
    /// Read only when the query runs, where Contains becomes an IN filter; an empty set yields no
    /// rows.
    /// </summary>
    private readonly IEnumerable<int> roleIds;
    private readonly string domainType;

    public DomainsByRoleQueryProvider(RepositoryDbContext repositoryDbContext, IEnumerable<int> roleIds, string domainType)
    {
        this.repositoryDbContext = repositoryDbContext;
        this.roleIds = roleIds;
        this.domainType = domainType;
    }

    /// <summary>
    /// Concat keeps duplicates, so a user with both a direct and a group permission, or in two
    /// matching groups, appears more than once.
    /// </summary>
    public IQueryable<UserAssetQueryModel> GetDomainsByAssigneeRoles() => GetDomainsUserPermittedQuery().Concat(GetDomainsGroupPermittedQuery());

    /// <summary>
    /// Filters the domain's own Type column, unlike domainTypeString, which checks the permission's
    /// object type.
    /// </summary>
    private IQueryable<Domains> GetBaseDomainsQuery() => repositoryDbContext.Domains.Where(d => d.Type == domainType);

    private IQueryable<UserAssetQueryModel> GetDomainsUserPermittedQuery()
        => from r in (from domain in GetBaseDomainsQuery()
                      join permission in repositoryDbContext.Permissions
                      on domain.DomainId equals permission.DatabaseId
                      select new { domain, permission })
                      .Where(res => res.permission.UserType == userType && res.permission.ObjectType == domainTypeString && roleIds.Contains(res.permission.RoleId))
                      .Select(res => new UserAssetQueryModel { AssetId = res.domain.DomainId, UserId = res.permission.UserId })
           select r;

    /// <summary>
    /// A group permission yields one row per member in UsersUserGroups; a group without members
    /// adds nothing.
    /// </summary>
    private IQueryable<UserAssetQueryModel> GetDomainsGroupPermittedQuery()
        => from r in (from d in GetBaseDomainsQuery()
                      join p in repositoryDbContext.Permissions
                      on d.DomainId equals p.DatabaseId
                      select new { domain = d, permission = p }).Where(res => res.permission.UserType == groupType && res.permission.ObjectType == domainTypeString && roleIds.Contains(res.permission.RoleId))
           join u in repositoryDbContext.UsersUserGroups
           on r.permission.UserGroupId equals u.UserGroupId
           select new UserAssetQueryModel { AssetId = r.domain.DomainId, UserId = u.UserId };
}
