/*
 * Mutable id and name pair identifying a workflow.
 */
namespace Brivitro.Application.Features.Workflows.Models.DTO;

public class WorkflowDTO
{
    public int WorkflowId { get; set; }
    public string WorkflowName { get; set; }
}
