/*
 * Checks an update-workflow request in three independent groups. First, the id must be valid and
 * name an existing workflow. Second, the name must be non-empty and not belong to a different
 * workflow. Third, the status list must not be empty.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Workflows.Commands.UpdateWorkflow;

public class UpdateWorkflowCommandValidator : AbstractValidator<UpdateWorkflowCommand>
{
    public UpdateWorkflowCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command => command.WorkflowId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                // Runs only when the id passes MustBeValidId, so no lookup is made for a malformed
                // id.
                RuleFor(command => command.WorkflowId).MustAsync(async (id, cancellationToken) =>
                    await unitOfWork.WorkflowsRepository.GetByIdAsync(id, cancellationToken) != null).WithErrorCode(WorkflowErrors.workflowNotFound.Code).WithMessage(WorkflowErrors.workflowNotFound.Description);
            });
        RuleFor(command => command.Name)
            .NotEmpty()
            .DependentRules(() =>
            {
                // The rule targets the whole command because it needs both the name and the id.
                // Example: giving workflow 5 its own current name passes, since the match has id
                // 5. Taking a name held by workflow 7 fails with nameAlreadyExist.
                RuleFor(command => command).MustAsync(async (command, cancellationToken) =>
                {
                    var workflow = await unitOfWork.WorkflowsRepository.GetWorkflowByNameAsync(command.Name, cancellationToken);
                    return workflow == null || workflow.WorkflowId == command.WorkflowId;
                } ).WithErrorCode(WorkflowErrors.nameAlreadyExist.Code).WithMessage(WorkflowErrors.nameAlreadyExist.Description);
            });
        // An empty or null status list is rejected here, before the handler forwards it to the
        // status-update command.
        RuleFor(command => command.Statuses).NotEmpty();
    }
}
