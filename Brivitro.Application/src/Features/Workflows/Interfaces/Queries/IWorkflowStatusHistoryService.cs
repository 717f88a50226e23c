/*
 * Reads workflow status history records by links or by ids and fetches the records not yet
 * notified, with change tracking. It also writes back updated records or marks records as notified
 * by id.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Workflows.Interfaces.Queries;

public interface IWorkflowStatusHistoryService
{
    public Task<List<WorkflowStatusHistory>> GetWorkflowHistories(IEnumerable<ILink> links, CancellationToken ct = default);

    /// <summary>
    /// Overload of the link-based read that selects history records by their ids instead.
    /// </summary>
    public Task<List<WorkflowStatusHistory>> GetWorkflowHistories(IEnumerable<int> workflowHisotryIds,
        CancellationToken ct = default);

    public Task<List<WorkflowStatusHistory>> GetNotNotifiedWorkflowHistoriesWithTracking(CancellationToken ct = default);

    public Task UpdateWorkflowHistories(IEnumerable<WorkflowStatusHistory> workflowStatusHistories);
    
    /// <summary>
    /// Takes history ids rather than entities.
    /// </summary>
    public Task SetUserWasNotified(IEnumerable<int> workflowStatusHistoryIds);
}
