/*
 * Handles the status update command by turning the incoming statuses into a list, passing them
 * with the workflow id to the status update service, and then committing through the unit of work.
 * The save is the last step, so the service's changes are persisted in one call afterwards; if the
 * update throws, SaveChangesAsync is not reached and no result is returned.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence;

namespace Brivitro.Application.Features.WorkflowStatuses.Commands.UpdateWorkflowStatuses;

public class UpdateWorkflowStatusesCommandHandler : ICommandRequestHandler<UpdateWorkflowStatusesCommand>
{
    #region Fields
    private IWorkflowStatusesUpdateService _workflowStatusesUpdateService;
    private IUnitOfWork _unitOfWork;
    #endregion

    #region Constructors
    public UpdateWorkflowStatusesCommandHandler(IWorkflowStatusesUpdateService workflowStatusesUpdateService, IUnitOfWork unitOfWork)
    {
        _workflowStatusesUpdateService = workflowStatusesUpdateService;
        _unitOfWork = unitOfWork;
    }
    #endregion

    #region Public Methods
    public async Task<Result> Handle(UpdateWorkflowStatusesCommand request, CancellationToken cancellationToken)
    {
        // ToList enumerates Statuses once at this point, so a null Statuses would throw here
        // before the service is called.
        await _workflowStatusesUpdateService.UpdateStatuses(request.Statuses.ToList(), request.WorkflowId, cancellationToken);

        await _unitOfWork.SaveChangesAsync(cancellationToken);

        return Result.Success();
    }
    #endregion
}
