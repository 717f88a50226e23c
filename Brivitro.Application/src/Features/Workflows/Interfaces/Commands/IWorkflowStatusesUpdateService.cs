/*
 * Declares an asynchronous, cancellable update of one workflow's statuses from a list of status
 * DTOs.
 */
using Brivitro.Application.Features.Workflows.Models.DTO;

namespace Brivitro.Application.Features.Workflows.Interfaces.Commands;

public interface IWorkflowStatusesUpdateService
{
    Task UpdateStatuses(IList<StatusDTO> statuses, int workflowId, CancellationToken cancellationToken);
}
