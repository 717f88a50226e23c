/*
 * Renames a workflow and hands status changes to UpdateWorkflowStatusesCommand, sent through the
 * mediator with the same workflow id and statuses. It then clears the statuses-with-rules cache so
 * later reads pick up the new definitions.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.WorkflowStatuses.Commands.UpdateWorkflowStatuses;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Cache.Interfaces;
using MediatR;

namespace Brivitro.Application.Features.Workflows.Commands.UpdateWorkflow;

public class UpdateWorkflowCommandHandler : ICommandRequestHandler<UpdateWorkflowCommand>
{
    private readonly IWorkflowStatusesWithRulesMemoryCache _workflowStatusesWithRulesMemoryCache;
    private readonly IMediator _mediator;
    private readonly IUnitOfWork _unitOfWork;

    public UpdateWorkflowCommandHandler(IWorkflowStatusesWithRulesMemoryCache workflowStatusesWithRulesMemoryCache,
        IMediator mediator, IUnitOfWork unitOfWork)
    {
        _workflowStatusesWithRulesMemoryCache = workflowStatusesWithRulesMemoryCache;
        _mediator = mediator;
        _unitOfWork = unitOfWork;
    }

    public async Task<Result> Handle(UpdateWorkflowCommand request, CancellationToken cancellationToken)
    {
        // This handler does not null-check the workflow; that it exists is checked in
        // UpdateWorkflowCommandValidator.
        var workflow = await _unitOfWork.WorkflowsRepository.GetByIdAsync(request.WorkflowId, cancellationToken);

        // The name is set on the loaded entity, and this handler makes no save call of its own.
        workflow.Name = request.Name;
        var updateWorkflowsStatusesCommand = new UpdateWorkflowStatusesCommand
            { Statuses = request.Statuses, WorkflowId = request.WorkflowId };
        await _mediator.Send(updateWorkflowsStatusesCommand, cancellationToken);
        // The cache is cleared after the status command has run, so cached statuses and rules are
        // reloaded on next use.
        _workflowStatusesWithRulesMemoryCache.Remove();
        return Result.Success();
    }
}
