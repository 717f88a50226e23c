/*
 * Builds Entity Framework queries over domains for workflow screens: domains in a given status,
 * their ids, their custom field values for a chosen set of ids, domains reached through assignee
 * roles, and candidate domains for a status. The queries are returned unexecuted, so callers
 * compose or run them. A caller can fetch ids first and then load custom fields only for those
 * ids, and both steps apply the same status and subtype filters. Every method except
 * GetAssetInStatusQuery checks the subtype with DomainType.Validate before building its query.
 */
namespace Brivitro.Application.Features.Workflows.Assets.Domains;

using System.Linq.Expressions;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Persistence.Features.InformationArchitecture.Interfaces;
using Brivitro.Persistence.Features.Workflows.Builders;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Persistence.Features.Workflows.Models;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Repository.EntityFrameworkModel.QueryMappings.Portal;
using StewardHubQueryMappings = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

public class DomainsWorkflowQueryService: IDomainsWorkflowQueryService
{
    private readonly RepositoryDbContext repositoryDbContext;
    private readonly IDomainQueryProviderService domainQueryProviderService;

    public DomainsWorkflowQueryService(RepositoryDbContext repositoryDbContext, IDomainQueryProviderService domainQueryProviderService)
    {
        this.repositoryDbContext = repositoryDbContext;
        this.domainQueryProviderService = domainQueryProviderService;
    }

    /// <inheritdoc />
    public async Task<IQueryable<StewardHubQueryMappings.AssetInStatusQueryModel>>
        GetAssetInStatusQuery(IAssetInStatusRequest query, IEnumerable<string> cfFieldNames, CancellationToken ct = default)
    {
        // The status and subtype filter goes to the domain query provider as a predicate instead
        // of through GetBaseDomainQuery.
        var domainQuery = await domainQueryProviderService.GetBaseDomainsQuery(
            domain => domain.WorkflowStatusId == query.StatusId &&
                      domain.Type == query.ObjectSubtype,
            ct);

        // The full projection, including the latest status-change date, is extended with the
        // requested custom field names.
        var projection = DomainsInStatusQueryProjections
            .GetAssetInStatusQueryModelProjection(repositoryDbContext)
            .AppendProjection(cfFieldNames);

        // The Select is only composed here; the database runs it when the caller enumerates the
        // result.
        return domainQuery.Select(projection);
    }

    /// <inheritdoc />
    public IQueryable<int> GetAssetIdsInStatusQuery(IAssetInStatusRequest query)
        => GetBaseDomainQuery(query.ObjectSubtype)
            .Where(domain => domain.WorkflowStatusId == query.StatusId)
            .Select(domain => domain.DomainId);

    /// <inheritdoc />
    public IQueryable<StewardHubQueryMappings.AssetInStatusQueryModel>
        GetAssetCFInStatusQuery(IAssetInStatusRequest query, IEnumerable<int> assetIds, IEnumerable<string> cfFieldNames)
    {
        // Only Id and the custom fields are projected, so this query is lighter than
        // GetAssetInStatusQuery.
        var cfProjection = GetAssetCFInStatusQueryProjection(cfFieldNames);
        // The status filter is applied again, so a passed id whose domain has moved to another
        // status or subtype is dropped. Entity Framework translates Contains over the captured ids
        // into an IN list, and an empty id set yields no rows.
        return GetBaseDomainQuery(query.ObjectSubtype)
            .Where(domain => domain.WorkflowStatusId == query.StatusId)
            .Where(domain => assetIds.Contains(domain.DomainId))
            .Select(cfProjection);
    }

    /// <inheritdoc />
    public IQueryable<StewardHubQueryMappings.UserAssetQueryModel> GetUserAssetRoles(IEnumerable<int> roleIds, string? objectSubtype = null)
    {
        // The optional subtype is checked first, and the role-based filtering is then left to
        // DomainsByRoleQueryProvider.
        DomainType.Validate(objectSubtype);
        return new DomainsByRoleQueryProvider(repositoryDbContext, roleIds, objectSubtype)
            .GetDomainsByAssigneeRoles();
    }

    /// <inheritdoc />
    public IQueryable<StewardHubQueryMappings.AssetInStatusQueryModel>
        GetAssetAvailableForStatusQuery(GetWorkflowStatusQuery query, IEnumerable<string> cfFieldNames)
    {
        var cfProjection = GetAssetCFInStatusQueryProjection(cfFieldNames);

        // There is no status filter here: every domain of the subtype whose id is in
        // query.ObjectIds is returned with its custom fields.
        return GetBaseDomainQuery(query.ObjectSubtype)
            .Where(domain => query.ObjectIds.Contains(domain.DomainId))
            .Select(cfProjection);
    }

    /// <summary>
    /// Each caller of this helper has its subtype checked before Domains is narrowed to that type.
    /// </summary>
    private IQueryable<Domains> GetBaseDomainQuery(string domainType)
    {
        DomainType.Validate(domainType);

        return repositoryDbContext.Domains.Where(domain => domain.Type == domainType);
    }

    /// <summary>
    /// The two custom field queries share this helper, so both project the same Id-only model with
    /// the same custom field columns.
    /// </summary>
    private Expression<Func<Domains, StewardHubQueryMappings.AssetInStatusQueryModel>>
        GetAssetCFInStatusQueryProjection(IEnumerable<string> cfFieldNames)
        => DomainsInStatusQueryProjections.GetAssetIdProjection.AppendProjection(cfFieldNames);
}
