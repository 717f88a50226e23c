/*
 * Loads lookups and their values, mixing direct context queries with queries from the lookups
 * query provider. Methods built on the provider's GetProjectedBaseQueryAsync or GetBaseQueryAsync
 * inherit its visibility filter. GetWithDatabaseByIdAsync, GetByWorkflowStatusIds,
 * GetLookupApprovedValuesAsync and the WithoutPermissions projection read without it.
 */
using System.Linq.Expressions;
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Models = Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Lookups;

internal class LookupsRepository : Repository<Models.Lookups>, ILookupsRepository
{
    private readonly CustomRepositoryContext _context;
    private readonly ILookupsQueryProvider _lookupsQueryProvider;

    public LookupsRepository(CustomRepositoryContext context, ILookupsQueryProvider lookupsQueryProvider)
        : base(context)
    {
        this._context = context;
        this._lookupsQueryProvider = lookupsQueryProvider;
    }

    /// <summary>
    /// Eagerly loads the related Database entity; returns null when no lookup has that id.
    /// </summary>
    public async Task<Models.Lookups> GetWithDatabaseByIdAsync(int lookupId, CancellationToken cancellationToken = default)
    {
        return await _context.Lookups
            .Include(lookup => lookup.Database)
            .FirstOrDefaultAsync(lookup => lookup.LookupId == lookupId, cancellationToken);
    }

    /// <summary>
    /// Yields default(TResult), null for reference types, both when the lookup does not exist and
    /// when the visibility filter removes it.
    /// </summary>
    public async Task<TResult> ProjectToFirstOrDefaultAsync<TResult>(int lookupId, CancellationToken cancellationToken = default)
    {
        var lookupsQuery =
            await _lookupsQueryProvider.GetProjectedBaseQueryAsync<TResult>(lookup => lookup.LookupId == lookupId, cancellationToken);
        return await lookupsQuery.FirstOrDefaultAsync(cancellationToken);
    }

    public Task<TResult> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(int lookupId, CancellationToken cancellationToken = default)
    {
        var lookupsQuery =
            _lookupsQueryProvider.GetBaseQueryWithoutPermissions<TResult>(lookup => lookup.LookupId == lookupId);
        return lookupsQuery.FirstOrDefaultAsync(cancellationToken);
    }

    /// <summary>
    /// Distinct ensures each lookup is returned once. An empty columnIds makes Contains always
    /// false, so the result is an empty list.
    /// </summary>
    public async Task<IList<Models.Lookups>> GetByColumnIds(IEnumerable<int> columnIds, CancellationToken cancellationToken = default)
    {
        var lookupsQuery = await _lookupsQueryProvider
            .GetBaseQueryAsync(lookup => lookup.Columns.Any(column => columnIds.Contains(column.ColumnId)), cancellationToken);
        
        return await lookupsQuery.Distinct().ToListAsync(cancellationToken);
    }

    /// <summary>
    /// An empty id list matches no lookup and returns an empty sequence.
    /// </summary>
    public async Task<IEnumerable<Models.Lookups>> GetByWorkflowStatusIds(List<int> workflowStatusIds, CancellationToken cancellationToken = default)
    {
        return await _context.Lookups.Where(lookup => workflowStatusIds.Contains(lookup.WorkflowStatusId))
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Only values whose Status equals the one-character string "A" are returned; 'A'.ToString()
    /// produces that string.
    /// </summary>
    public Task<List<string>> GetLookupApprovedValuesAsync(int lookupId, CancellationToken cancellationToken = default)
    {
        return _context.LookupsValues
            .Where(lookupValue => lookupValue.LookupId == lookupId && lookupValue.Status == 'A'.ToString())
            .Select(lookupValue => lookupValue.Value)
            .ToListAsync(cancellationToken);
    }
}
