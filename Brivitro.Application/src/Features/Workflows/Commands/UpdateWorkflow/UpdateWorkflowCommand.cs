/*
 * Carries a workflow's id, its new name and its full status list, which the handler passes to the
 * status-update command.
 */
using System.Collections.Generic;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Application.Features.Workflows.Models.DTO;
using MediatR;

namespace Brivitro.Application.Features.Workflows.Commands.UpdateWorkflow;

public class UpdateWorkflowCommand : ICommandRequest
{
    public int WorkflowId { get; set; }
    public string Name { get; set; }
    public IEnumerable<StatusDTO> Statuses { get; set; }
}
