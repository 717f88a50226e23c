using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
namespace Brivitro.Application.Features.Workflows.Commands.DeleteWorkflow;

/// <summary>
/// Asks for removal of the workflow with this id, together with its statuses and their rules.
/// </summary>
public record DeleteWorkflowCommand(int WorkflowId) : ICommandRequest;
