/*
 * Command carrying a set of status DTOs for one workflow, identified by WorkflowId; its handler
 * passes both to the workflow status update service.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.WorkflowStatuses.Commands.UpdateWorkflowStatuses;

public class UpdateWorkflowStatusesCommand : ICommandRequest
{
    #region Properties
    public IEnumerable<StatusDTO> Statuses { get; set; }
    public int WorkflowId { get; set; }
    #endregion
}
