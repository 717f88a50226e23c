/*
 * One status within a workflow: its id, WorkflowId, name, description and Published flag, which
 * reads false when unset.
 */
namespace Brivitro.Public.Models.Public.v1.Features.WorkflowStatuses;

public class WorkflowStatusResponse
{
    public int Id { get; init; }

    public int WorkflowId { get; init; }

    public string Name { get; init; }

    public string Description { get; init; }

    public bool Published { get; init; }
}
