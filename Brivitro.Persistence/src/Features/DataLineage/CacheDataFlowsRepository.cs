/*
 * Serves data lineage reads from the CacheDataFlows table, matching rows by data source id. Each
 * list method loads the current user's global permissions and builds an EF Core query. It passes
 * the context, user service and permissions to FilterByDocumentationView, so only rows visible to
 * the user come back, and then materializes the result asynchronously. The recalculation time is
 * read from the cached rows themselves, with no permission filter.
 */
using Brivitro.Persistence.Features.DataLineage.Interfaces;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Persistence.Features.DataLineage;

internal class CacheDataFlowsRepository : ICacheDataFlowsRepository
{
    private readonly CustomRepositoryContext _customRepositoryContext;
    private readonly IBaseCurrentUserService _currentUserService;
    private readonly IGlobalPermissionsRepository _globalPermissionsRepository;

    public CacheDataFlowsRepository(CustomRepositoryContext customRepositoryContext,
         IBaseCurrentUserService currentUserService,
         IGlobalPermissionsRepository globalPermissionsRepository)
    {
        _customRepositoryContext = customRepositoryContext;
        _currentUserService = currentUserService;
        _globalPermissionsRepository = globalPermissionsRepository;
    }

    /// <summary>
    /// Matches a row when the source is its inflow object, outflow object or processor database.
    /// </summary>
    public async Task<IList<CacheDataFlows>> GetCacheDataFlowsByDataSourceId(int dataSourceId, CancellationToken cancellationToken = default)
    {
        var permissions = await _globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
        return await
            _customRepositoryContext.CacheDataFlows.Where(cdf => cdf.InflowObjectDatabaseId == dataSourceId
                                                           || cdf.OutflowObjectDatabaseId == dataSourceId
                                                           || cdf.ProcessorDatabaseId == dataSourceId)
                .FilterByDocumentationView(_customRepositoryContext, _currentUserService, permissions)
                .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Matches rows whose InflowObjectDatabaseId or ProcessorDatabaseId is in the given set. Rows
    /// with a null inflow id can match only through the processor id.
    /// </summary>
    public async Task<IList<CacheDataFlows>> GetOutflowCacheDataFlowsByDataSourceIds(IEnumerable<int> outflowDataSourceIds, CancellationToken cancellationToken = default)
    {
        // Returns early, skipping both the permissions lookup and the database round trip when no
        // ids are given.
        if (outflowDataSourceIds.IsNullOrEmpty())
            return new List<CacheDataFlows>();

        var permissions = await _globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
        return await
            _customRepositoryContext.CacheDataFlows.Where(cdf => outflowDataSourceIds.Contains(cdf.InflowObjectDatabaseId.Value)
                                                               || outflowDataSourceIds.Contains(cdf.ProcessorDatabaseId))
                .FilterByDocumentationView(_customRepositoryContext, _currentUserService, permissions)
                .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Mirrors the method above, with OutflowObjectDatabaseId taking the place of the inflow
    /// column.
    /// </summary>
    public async Task<IList<CacheDataFlows>> GetInflowCacheDataFlowsByDataSourceIds(IEnumerable<int> inflowDataSourceIds, CancellationToken cancellationToken = default)
    {
        if (inflowDataSourceIds.IsNullOrEmpty())
            return new List<CacheDataFlows>();

        var permissions = await _globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
        return await
            _customRepositoryContext.CacheDataFlows.Where(cdf => inflowDataSourceIds.Contains(cdf.OutflowObjectDatabaseId.Value)
                                                               || inflowDataSourceIds.Contains(cdf.ProcessorDatabaseId))
                .FilterByDocumentationView(_customRepositoryContext, _currentUserService, permissions)
                .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Takes CreationDate from the first row the database returns, with no ordering or permission
    /// filter. An empty table yields default(DateTime), which is DateTime.MinValue.
    /// </summary>
    public Task<DateTime> GetRecalculationDateTime(CancellationToken cancellationToken = default)
    {
        return _customRepositoryContext.CacheDataFlows.Select(data => data.CreationDate).FirstOrDefaultAsync(cancellationToken);
    }
}
