/*
 * Declares async reads of all workflow statuses as entities and of one status by id as a DTO.
 */
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Workflows.Interfaces.Queries;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

public interface IWorkflowStatusQueryService
{
    Task<IEnumerable<WorkflowStatuses>> GetAllStatuses(CancellationToken ct = default);
    Task<WorkflowStatusDTO> GetStatus(int workflowStatusId, CancellationToken ct = default);
}
