/*
 * Gathers the child datasets, programs and reports of one parent, identified by id and type
 * string, into one queryable list shaped as BaseAssetModelWithDescription. Both public methods
 * build the same combined query through GetChildrenQuery. The list method then applies the Sieve
 * model in full and runs the query. The count method applies only the filters, so it counts every
 * match, not just one page.
 */
using Brivitro.Persistence.Features.DataSets;
using Brivitro.Persistence.Features.Programs;
using Brivitro.Persistence.Features.Reports;
using Sieve.Services;
using Brivitro.Persistence.Sieve;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Persistence.Features.Children;

// this is based on https://learn.microsoft.com/en-us/azure/architecture/patterns/composite-view
internal class ChildrenCompositeRepository : IChildrenCompositeRepository
{
    private IDataSetsQueryProvider _dataSetsQueryProvider;
    private IProgramSetsQueryProvider _programSetsQueryProvider;
    private IReportsQueryProvider _reportsQueryProvider;
    private ISieveProcessor _sieveProcessor;
    
    public ChildrenCompositeRepository(IDataSetsQueryProvider dataSetsQueryProvider, 
        IProgramSetsQueryProvider programSetsQueryProvider,
        IReportsQueryProvider reportsQueryProvider,
        ISieveProcessor sieveProcessor)
    {
        _dataSetsQueryProvider = dataSetsQueryProvider;
        _programSetsQueryProvider = programSetsQueryProvider;
        _reportsQueryProvider = reportsQueryProvider;
        _sieveProcessor = sieveProcessor;
    }

    /// <summary>
    /// Sieve's Apply adds filtering, sorting and paging from sieveModel, so the returned list is
    /// one page of the combined children.
    /// </summary>
    public async Task<List<BaseAssetModelWithDescription>> GetChildrenListByIdAndTypeAsync(int parentId,
        string parentType,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        var query = await GetChildrenQuery(parentId, parentType, cancellationToken);
        
        return await _sieveProcessor.Apply(sieveModel, query).ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Paging is left out here, so this total stays the same whichever page the list method
    /// returns.
    /// </summary>
    public async Task<int> GetChildrenListCountByIdAndTypeAsync(int parentId,
        string parentType,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        var query = await GetChildrenQuery(parentId, parentType, cancellationToken);
        
        return await _sieveProcessor.ApplyFiltering(sieveModel, query).CountAsync(cancellationToken);
    }

    /// <summary>
    /// Each provider's filter matches both id and type, so parents of different types that share an
    /// id never mix their children.
    /// </summary>
    private async Task<IQueryable<BaseAssetModelWithDescription>> GetChildrenQuery(int parentId,
        string parentType,
        CancellationToken cancellationToken = default)
    {
        var datasets = await _dataSetsQueryProvider.GetProjectedBaseQueryAsync<BaseAssetModelWithDescription>(table => table.ParentId == parentId && table.ParentObjectType == parentType, cancellationToken);

        var programs = await _programSetsQueryProvider.GetProjectedBaseQueryAsync<BaseAssetModelWithDescription>(program => program.ParentId == parentId && program.ParentObjectType == parentType, cancellationToken);

        var reports = await _reportsQueryProvider.GetProjectedBaseQueryAsync<BaseAssetModelWithDescription>(report => report.ParentId == parentId && report.ParentObjectType == parentType, cancellationToken);
        
        // Concat keeps the result an IQueryable, so the three sources run as one combined query
        // with no duplicates removed, and sorting and paging span all kinds together.
        return datasets.Concat(programs).Concat(reports);
    }
}
