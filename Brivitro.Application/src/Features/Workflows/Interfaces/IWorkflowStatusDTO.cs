/*
 * Exposes a settable workflow status on any implementing DTO.
 */
using Brivitro.Persistence.Features.Workflows.Models;

namespace Brivitro.Application.Features.Workflows.Interfaces;

public interface IWorkflowStatusDTO
{
    public WorkflowStatusDTO Status { get; set; }
}
