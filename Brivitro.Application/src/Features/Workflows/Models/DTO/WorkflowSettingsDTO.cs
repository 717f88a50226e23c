/*
 * A workflow with its statuses; the default template uses WorkflowId 0.
 */
namespace Brivitro.Application.Features.Workflows.Models.DTO;

public class WorkflowSettingsDTO
{
    public int WorkflowId { get; init; }
    public string Name { get; init; }
    public IEnumerable<StatusDTO> Statuses { get; init; }
}
