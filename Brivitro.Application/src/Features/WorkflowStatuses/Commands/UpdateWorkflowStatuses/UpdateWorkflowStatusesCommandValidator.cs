/*
 * Validates the status update command. The workflow id must first pass the shared id check, and
 * only then is the workflows repository queried to confirm the workflow exists, failing with the
 * workflow-not-found code and message. The statuses collection is checked separately by the shared
 * workflow-status rules.
 */
using FluentValidation;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using Brivitro.Application.Features.Workflows;
using Brivitro.Application.Features.Workflows.Validators;

namespace Brivitro.Application.Features.WorkflowStatuses.Commands.UpdateWorkflowStatuses;

public class UpdateWorkflowStatusesCommandValidator : AbstractValidator<UpdateWorkflowStatusesCommand>
{
    #region Constructors
    public UpdateWorkflowStatusesCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command => command.WorkflowId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(command => command.WorkflowId)
                .MustAsync(async (id, cancellationToken) =>
                    await unitOfWork.WorkflowsRepository.GetByIdAsync(id, cancellationToken) != null)
                .WithErrorCode(WorkflowErrors.workflowNotFound.Code)
                .WithMessage(WorkflowErrors.workflowNotFound.Description);
            });

        // This rule is separate from the id rules, so status errors are still reported when the
        // workflow id is invalid.
        WorkflowStatusesValidator.ValidateWorkflowStatuses(RuleFor(command => command.Statuses));
    }
    #endregion
}
