/*
 * Carries a request to move one workflow category type, named by string, onto another workflow,
 * with pairs that map each old status id to its replacement status id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Workflows.Commands.ChangeWorkflowForType;

public class ChangeWorkflowForTypeCommand : ICommandRequest
{
    public string WorkflowCategoryTypeName { get; init; }
    public int WorkflowId { get; init; }
    public WorkflowStatusesMap[] WorkflowStatusesMaps { get; init; }
}

public class WorkflowStatusesMap
{
    public int OldStatusId { get; init; }
    public int NewStatusId { get; init; }
}
