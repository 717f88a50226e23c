/*
 * Deletes a workflow by clearing its rules, then its statuses, then the workflow row itself, and
 * reports success without awaiting anything.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Workflows.Commands.DeleteWorkflow;

public class DeleteWorkflowCommandHandler : ICommandRequestHandler<DeleteWorkflowCommand>
{
    private readonly IUnitOfWork _unitOfWork;

    public DeleteWorkflowCommandHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }
    public Task<Result> Handle(DeleteWorkflowCommand request, CancellationToken cancellationToken)
    {
        // Rules are reached through their status's WorkflowId and statuses through their own, so
        // dependents are removed before the rows they point to.
        _unitOfWork.WorkflowRulesRepository.DeleteWhere(rule => rule.WorkflowStatus.WorkflowId == request.WorkflowId);
        _unitOfWork.WorkflowStatusesRepository.DeleteWhere(status => status.WorkflowId == request.WorkflowId);
        _unitOfWork.WorkflowsRepository.DeleteWhere(workflow => workflow.WorkflowId == request.WorkflowId);
        // No awaited work happens here, so the success result is wrapped with Task.FromResult.
        return Task.FromResult(Result.Success());
    }
}
