/*
 * Looks up an asset that carries a workflow, which is a term, lookup, domain or area, by object
 * type and id, and reads its workflow status id. GetWorkflowAsset chooses one of four query
 * providers based on the object type and filters it down to the single id.
 * GetAssetWorkflowStatusId builds on that query, projects WorkflowStatusId and takes the first row
 * asynchronously. The queries skip permission filtering. An object type outside the four yields no
 * query and a status of 0.
 */
using Brivitro.Persistence.Features.Areas.Interfaces;
using Brivitro.Persistence.Features.Domains.Interfaces;
using Brivitro.Persistence.Features.GlossaryEntries;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
// ReSharper disable InvertIf

namespace Brivitro.Persistence.Features.Workflows;

internal class AssetWorkflowStatusesCompositeRepository : IAssetWorkflowStatusesCompositeRepository
{
    private readonly IGlossaryEntriesQueryProvider _glossaryEntriesQueryProvider;
    private readonly ILookupsQueryProvider _lookupsQueryProvider;
    private readonly IDomainsQueryProvider _domainsQueryProvider;
    private readonly IAreaQueryProvider _areaQueryProvider;

    public AssetWorkflowStatusesCompositeRepository(IGlossaryEntriesQueryProvider glossaryEntriesQueryProvider,
        ILookupsQueryProvider lookupsQueryProvider, IDomainsQueryProvider domainsQueryProvider,
        IAreaQueryProvider areaQueryProvider)
    {
        _glossaryEntriesQueryProvider = glossaryEntriesQueryProvider;
        _lookupsQueryProvider = lookupsQueryProvider;
        _domainsQueryProvider = domainsQueryProvider;
        _areaQueryProvider = areaQueryProvider;
    }

    public Task<int> GetAssetWorkflowStatusId(SharedObjectTypeEnum.ObjectType objectType, int objectId, 
        CancellationToken cancellationToken = default)
    {
        // A null query means the object type is not supported, so a completed task with 0 is
        // returned and no database call is made. FirstOrDefaultAsync also gives 0 when no row
        // matches, so a result of 0 can mean either an unsupported type or a missing asset.
        var assetsQuery = GetWorkflowAsset(objectType, objectId);
        if (assetsQuery is null)
        { return Task.FromResult(0); }

        return assetsQuery
            .Select(asset => asset.WorkflowStatusId)
            .FirstOrDefaultAsync(cancellationToken);
    }

    /// <summary>
    /// Returns an IQueryable that has not run yet and is limited to one id, or null for any other
    /// object type, so callers must check for null. For example, Domain with 7 gives domains where
    /// DomainId == 7.
    /// </summary>
    public IQueryable<IWorkflow> GetWorkflowAsset(SharedObjectTypeEnum.ObjectType objectType, int objectId)
    {
        // Using GetBaseQueryWithoutPermissions, because security is applied later.
        return objectType switch
        {
            SharedObjectTypeEnum.ObjectType.Term =>
                _glossaryEntriesQueryProvider.GetBaseQueryWithoutPermissions(
                    term => term.TermId == objectId),
            SharedObjectTypeEnum.ObjectType.Lookup => 
                _lookupsQueryProvider.GetBaseQueryWithoutPermissions(
                    lookup => lookup.LookupId == objectId),
            SharedObjectTypeEnum.ObjectType.Domain =>
                _domainsQueryProvider.GetBaseQueryWithoutPermissions(
                    domain => domain.DomainId == objectId),
            SharedObjectTypeEnum.ObjectType.Area =>
                _areaQueryProvider.GetBaseQueryWithoutPermissions(
                    area => area.AreaId == objectId),
            _ => null
        };
    }
}
