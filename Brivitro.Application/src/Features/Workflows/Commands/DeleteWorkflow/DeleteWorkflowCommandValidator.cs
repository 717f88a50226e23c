/*
 * Validates a delete-workflow request. The id must first pass the shared id check. Only then do
 * two database checks run: the workflow must exist, and no category type may still be assigned to
 * it.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Workflows.Commands.DeleteWorkflow;

public class DeleteWorkflowCommandValidator : AbstractValidator<DeleteWorkflowCommand>
{
    public DeleteWorkflowCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command => command.WorkflowId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(command => command.WorkflowId).MustAsync(async (id, cancellationToken) =>
                    await unitOfWork.WorkflowsRepository.GetByIdAsync(id, cancellationToken) != null).WithErrorCode(WorkflowErrors.workflowNotFound.Code).WithMessage(WorkflowErrors.workflowNotFound.Description);
                // A workflow still used by any category type is rejected. That type has to be
                // moved to another workflow first, for example with the change-workflow-for-type
                // command.
                RuleFor(command => command.WorkflowId).MustAsync(async (id, cancellationToken) =>
                    (await unitOfWork.WorkflowCategoryTypesRepository.GetByWorkflowId(id, cancellationToken)).Count == 0).WithErrorCode(WorkflowErrors.workflowHasCategories.Code).WithMessage(WorkflowErrors.workflowHasCategories.Description);
            });
    }
}
