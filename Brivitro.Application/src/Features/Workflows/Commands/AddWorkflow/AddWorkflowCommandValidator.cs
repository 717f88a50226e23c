/*
 * Validates AddWorkflowCommand. The name must be non-empty, and only then is the repository asked
 * whether a workflow with that name exists, failing with nameAlreadyExist when one does. The
 * statuses are checked by the shared WorkflowStatusesValidator rules.
 */
using Brivitro.Application.Features.Workflows.Validators;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Workflows.Commands.AddWorkflow;

public class AddWorkflowCommandValidator: AbstractValidator<AddWorkflowCommand>
{
    public AddWorkflowCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command => command.Name)
            .NotEmpty()
            .DependentRules(() =>
            {
                RuleFor(command => command.Name)
                    .MustAsync(async (name, cancellationToken) =>
                        await unitOfWork.WorkflowsRepository.GetWorkflowByNameAsync(name, cancellationToken) == null)
                    .WithErrorCode(WorkflowErrors.nameAlreadyExist.Code)
                    .WithMessage(WorkflowErrors.nameAlreadyExist.Description);
            });
        WorkflowStatusesValidator.ValidateWorkflowStatuses(RuleFor(command => command.Statuses));
    }
}
