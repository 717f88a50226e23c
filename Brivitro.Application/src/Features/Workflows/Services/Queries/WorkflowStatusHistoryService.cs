/*
 * Reads and updates workflow status history rows through the DbContext. Looking up by links groups
 * the links by object type and builds one filtered query per type. It concatenates these queries
 * and keeps only the newest history row for each object and type. Looking up by ids loads the rows
 * with their Status and without tracking. The not-notified query is tracked, so the entities it
 * returns can be changed and passed to UpdateWorkflowHistories to be saved. SetUserWasNotified
 * instead sets the flag in one database update without loading rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Workflows.Services.Queries;

public class WorkflowStatusHistoryService : IWorkflowStatusHistoryService
{
    private readonly RepositoryDbContext repositoryDbContext;
    public WorkflowStatusHistoryService(RepositoryDbContext repositoryDbContext)
    {
        this.repositoryDbContext = repositoryDbContext;
    }

    public Task<List<WorkflowStatusHistory>> GetWorkflowHistories(IEnumerable<ILink> links, CancellationToken ct = default)
    {
        // One completed empty task serves both the early return and the fallback for a null query.
        var emptyResult = Task.FromResult(new List<WorkflowStatusHistory>());
        if (links is null || !links.Any())
        {
            return emptyResult;
        }

        var workflowHistoriesQuery = GetWorkflowHistoriesQuery(links);
        
        // If the built query is null, ?. skips the chain and ?? returns the empty list. Grouping
        // by object id and type and taking the latest CreationDate gives one row per object: three
        // histories for term 5 yield only the newest.
        return workflowHistoriesQuery?
            .AsNoTracking()
            .GroupBy(wh => new { wh.ObjectId, wh.ObjectType })
            .Select(gr => gr.OrderByDescending(wh => wh.CreationDate).First())
            .ToListAsync(ct) ?? emptyResult;
    }

    public Task<List<WorkflowStatusHistory>> GetWorkflowHistories(IEnumerable<int> workflowHisotryIds, CancellationToken ct = default)
    {
        if (workflowHisotryIds is null || !workflowHisotryIds.Any())
        {
            return Task.FromResult(new List<WorkflowStatusHistory>());
        }
        
        // Contains over the id list becomes an IN filter, and Status is included so callers need
        // no second query for it.
        return repositoryDbContext.WorkflowStatusHistories.Where(workflowHistory => workflowHisotryIds.Contains(workflowHistory.WorkflowStatusHistoryId))
            .Include(workflowHistory => workflowHistory.Status)
            .AsNoTracking()
            .ToListAsync(ct);
    }

    public Task<List<WorkflowStatusHistory>> GetNotNotifiedWorkflowHistoriesWithTracking(CancellationToken ct = default)
    {
        // No AsNoTracking here, so the returned entities stay tracked by this context for later
        // saving.
        return repositoryDbContext.WorkflowStatusHistories.Where(workflowHistory => !workflowHistory.UsersNotified)
            .ToListAsync(ct);
    }

    public Task UpdateWorkflowHistories(IEnumerable<WorkflowStatusHistory> workflowStatusHistories)
    {
        // UpdateRange marks each given entity as modified, so all of its properties are written on
        // save.
        repositoryDbContext.WorkflowStatusHistories.UpdateRange(workflowStatusHistories);
        return repositoryDbContext.SaveChangesAsync();
    }

    /// <summary>
    /// Marks the given history rows as notified in one update; null or empty ids do nothing.
    /// </summary>
    public async Task SetUserWasNotified(IEnumerable<int> workflowStatusHistoryIds)
    {
        // The ids are listed once, so the caller's sequence is enumerated only a single time.
        List<int> ids = workflowStatusHistoryIds?.ToList();
        if (ids is null || ids.Count == 0)
        {
            return;
        }

        // ExecuteUpdateAsync issues the update directly in the database and does not change
        // entities already tracked in memory.
        await repositoryDbContext.WorkflowStatusHistories
            .Where(workflowHistory => ids.Contains(workflowHistory.WorkflowStatusHistoryId))
            .ExecuteUpdateAsync(setters => setters.SetProperty(workflowHistory => workflowHistory.UsersNotified, true));
    }
    
    private IQueryable<WorkflowStatusHistory> GetWorkflowHistoriesQuery(IEnumerable<ILink> links)
    {
        // Links (Term,1), (Term,2) and (Lookup,7) become {Term: [1,2], Lookup: [7]}.
        var objectTypeIdsDictionary = links
            .GroupBy(link => link.ObjectType)
            .ToDictionary(gr => gr.Key, gr => gr.Select(link => link.ObjectId).ToList());
        
        // The accumulator starts null, and each per-type query is appended to it through
        // ConcatQuery.
        IQueryable<WorkflowStatusHistory> workflowHistoriesQuery = null;
        // Each query matches both the object type and that type's own object ids, so ids from
        // different types are never mixed.
        foreach (var objectTypeGroup in objectTypeIdsDictionary.Select(objectTypeGroup => repositoryDbContext.WorkflowStatusHistories
                     .Where(workflowHistory => workflowHistory.ObjectType == objectTypeGroup.Key)
                     .Where(workflowHistory => objectTypeGroup.Value.Contains(workflowHistory.ObjectId))))
        {
            workflowHistoriesQuery = workflowHistoriesQuery.ConcatQuery(objectTypeGroup);
        }

        return workflowHistoriesQuery;
    }
}
