/*
 * Serves workflow statuses, mostly from an in-memory cache that holds every status with its rules,
 * ordered by Sort and loaded without change tracking. GetAllAsync, ProjectToListAsync and
 * GetPublishedStatusIds all read that cached list, so they see the data as it was when the cache
 * entry was built. Lookups by workflow id, the existence check and the tracked load go to the
 * database directly.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.Workflows.Cache.Interfaces;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Workflows;

internal class WorkflowStatusesRepository : Repository<WorkflowStatuses>, IWorkflowStatusesRepository
{
    private readonly CustomRepositoryContext _customRepositoryContext;
    private readonly IMapper _mapper;
    private readonly IWorkflowStatusesWithRulesMemoryCache _workflowStatusesWithRulesMemoryCache;

    public WorkflowStatusesRepository(CustomRepositoryContext customRepositoryContext, IMapper mapper, IWorkflowStatusesWithRulesMemoryCache workflowStatusesWithRulesMemoryCache)
        : base(customRepositoryContext)
    {
        this._customRepositoryContext = customRepositoryContext;
        this._mapper = mapper;
        this._workflowStatusesWithRulesMemoryCache = workflowStatusesWithRulesMemoryCache;
    }

    /// <summary>
    /// Skips the cache and includes rules; AsNoTracking means edits to the returned entities are
    /// not picked up by SaveChanges.
    /// </summary>
    public async Task<IList<WorkflowStatuses>> GetStatusesByWorkflowId(int workflowId,
        CancellationToken cancellationToken = default)
    {
        return await _customRepositoryContext.WorkflowStatuses.Where(status => status.WorkflowId == workflowId)
            .Include(status => status.WorkflowRules)
            .AsNoTracking()
            .ToListAsync(cancellationToken);
    }

    public async Task<bool> ExistsAsync(int statusId, CancellationToken cancellationToken = default)
    {
        return await _customRepositoryContext.WorkflowStatuses.AnyAsync(x => x.WorkflowStatusId == statusId,
            cancellationToken);
    }

    /// <summary>
    /// Maps the cached entities in memory with Map, not ProjectTo, and needs a map from
    /// WorkflowStatuses to TResult.
    /// </summary>
    public async Task<IList<TResult>> ProjectToListAsync<TResult>(CancellationToken cancellationToken = default)
    {
        var list = await GetAllStatusesWithRulesFromCache(cancellationToken);
        return _mapper.Map<IList<TResult>>(list);
    }

    public Task<IList<WorkflowStatuses>> GetAllAsync(CancellationToken cancellationToken = default)
    {
        return GetAllStatusesWithRulesFromCache(cancellationToken);
    }
    
    /// <summary>
    /// Queries the database directly, without AsNoTracking or Include, bypassing the cache.
    /// </summary>
    public async Task<IEnumerable<WorkflowStatuses>> GetAllWithTrackingAsync(CancellationToken cancellationToken = default)
    {
        return await _customRepositoryContext.WorkflowStatuses.ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Filters the cached list to Published statuses and returns their ids in Sort order; if none
    /// are published, the list is empty.
    /// </summary>
    public async Task<IEnumerable<int>> GetPublishedStatusIds(CancellationToken ct = default)
    {
        return (await GetAllStatusesWithRulesFromCache(ct))
            .Where(status => status.Published)
            .Select(status => status.WorkflowStatusId)
            .ToList();
    }

    /// <summary>
    /// The factory loads every status with its rules, ordered by Sort. Its ToListAsync gets no
    /// token; the token goes to GetOrCreateAsync instead.
    /// </summary>
    private Task<IList<WorkflowStatuses>> GetAllStatusesWithRulesFromCache(CancellationToken cancellationToken = default)
    {
        return _workflowStatusesWithRulesMemoryCache.GetOrCreateAsync(
            async () => await _customRepositoryContext.WorkflowStatuses.Include(status => status.WorkflowRules)
                .OrderBy(ws => ws.Sort)
                .AsNoTracking()
                .ToListAsync(), cancellationToken);
    }
}
