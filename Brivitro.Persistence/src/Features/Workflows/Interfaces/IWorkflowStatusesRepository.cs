/*
 * Adds to the base workflow status repository an existence check by id and reads of statuses in
 * whole, by workflow, or as published ids.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Workflows.Interfaces;

public interface IWorkflowStatusesRepository : Base.IRepository<WorkflowStatuses>
{
    Task<bool> ExistsAsync(int statusId, CancellationToken cancellationToken = default);
    Task<IList<TResult>> ProjectToListAsync<TResult>(CancellationToken cancellationToken = default);
    Task<IList<WorkflowStatuses>> GetAllAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike GetAllAsync, this returns IEnumerable rather than IList, so callers that need
    /// indexing must materialize it first.
    /// </summary>
    Task<IEnumerable<WorkflowStatuses>> GetAllWithTrackingAsync(CancellationToken cancellationToken = default);

    Task<IEnumerable<int>> GetPublishedStatusIds(CancellationToken ct = default);
    Task<IList<WorkflowStatuses>> GetStatusesByWorkflowId(int workflowId, CancellationToken cancellationToken = default);
}
