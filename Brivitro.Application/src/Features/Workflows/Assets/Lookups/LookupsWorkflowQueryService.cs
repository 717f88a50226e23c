/*
 * Answers workflow questions about lookups by composing IQueryables over RepositoryDbContext.
 * Callers enumerate them later, so filtering and projection run in the database. Status queries
 * filter on WorkflowStatusId. The projections come from LookupsInStatusQueryProjections, and
 * AppendProjection extends them with columns named in cfFieldNames. GetAssetIdsInStatusQuery
 * returns bare ids that can later be passed to GetAssetCFInStatusQuery to fetch custom-field
 * columns for just those rows.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Brivitro.Application.Features.Workflows.Helpers;
using Brivitro.Persistence.Features.Workflows.Builders;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Persistence.Features.Workflows.Models;
using System.Collections;

namespace Brivitro.Application.Features.Workflows.Assets.Lookups;

public class LookupsWorkflowQueryService : ILookupsWorkflowQueryService, IWorkflowAssetQueryService
{
    /// <summary>
    /// The same context is passed into the full projection, so its history subquery becomes part of
    /// the same query.
    /// </summary>
    private readonly RepositoryDbContext repositoryDbContext;
    private readonly ILookupQueryService lookupQueryService;
    public LookupsWorkflowQueryService(RepositoryDbContext repositoryDbContext, ILookupQueryService lookupQueryService)
    {
        this.repositoryDbContext = repositoryDbContext;
        this.lookupQueryService = lookupQueryService;
    }

    /// <summary>
    /// Awaits only the construction of the base query from lookupQueryService, filtered to the
    /// requested status. The returned query, with the full projection plus custom fields, is still
    /// unexecuted.
    /// </summary>
    public async Task<IQueryable<AssetInStatusQueryModel>> GetAssetInStatusQuery(IAssetInStatusRequest query, IEnumerable<string> cfFieldNames, CancellationToken ct = default)
    {
        var lookupQuery = await lookupQueryService.GetBaseLookupsQuery(
        lookup => lookup.WorkflowStatusId == query.StatusId, ct);

        var projectionToPerform = LookupsInStatusQueryProjections.GetAssetInStatusQueryModelProjection(repositoryDbContext)
            .AppendProjection(cfFieldNames);


        return lookupQuery.Select(projectionToPerform);
    }

    /// <summary>
    /// Reads the Lookups set directly rather than going through lookupQueryService's base query,
    /// and projects ids only.
    /// </summary>
    public IQueryable<int> GetAssetIdsInStatusQuery(IAssetInStatusRequest query) => repositoryDbContext.Lookups
        .Where(lookup => lookup.WorkflowStatusId == query.StatusId)
        .Select(lookup => lookup.LookupId);

    /// <summary>
    /// Filters by status and by membership in assetIds. The projection holds only Id plus the
    /// custom-field columns, not names or dates.
    /// </summary>
    public IQueryable<AssetInStatusQueryModel> GetAssetCFInStatusQuery(IAssetInStatusRequest query, IEnumerable<int> assetIds, IEnumerable<string> cfFieldNames)
        => repositoryDbContext.Lookups.Where(lookup => lookup.WorkflowStatusId == query.StatusId)
            .Where(lookup => assetIds.Contains(lookup.LookupId))
            .Select(GetAssetCFInStatusQueryProjection(cfFieldNames));

    /// <summary>
    /// Returns the query built by LookupsByRoleQueryProvider for the given role ids.
    /// </summary>
    public IQueryable<UserAssetQueryModel> GetUserAssetRoles(IEnumerable<int> roleIds, string? objectSubtype = null) =>
        new LookupsByRoleQueryProvider(repositoryDbContext, roleIds)
            .GetLookupsByAssigneeRoles();

    /// <summary>
    /// Has no status filter: every lookup whose id is in query.ObjectIds is returned, whatever its
    /// current status.
    /// </summary>
    public IQueryable<AssetInStatusQueryModel> GetAssetAvailableForStatusQuery(GetWorkflowStatusQuery query, IEnumerable<string> cfFieldNames)
    {
        var projectionToPerform = GetAssetCFInStatusQueryProjection(cfFieldNames);

        return repositoryDbContext.Lookups
            .Where(lookup => query.ObjectIds.Contains(lookup.LookupId))
            .Select(projectionToPerform);
    }

    /// <summary>
    /// Shared by the two custom-field queries, so both produce the same Id-plus-custom-field shape.
    /// </summary>
    private Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Lookups, AssetInStatusQueryModel>> GetAssetCFInStatusQueryProjection(IEnumerable<string> cfFieldNames)
    {
        return LookupsInStatusQueryProjections.GetAssetIdProjection
            .AppendProjection(cfFieldNames);
    }
}
