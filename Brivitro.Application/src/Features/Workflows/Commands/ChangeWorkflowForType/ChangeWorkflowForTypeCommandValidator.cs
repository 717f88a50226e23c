/*
 * Validates ChangeWorkflowForTypeCommand with three independent rule chains. Each chain runs its
 * repository lookup only after its cheap check passes, through DependentRules. The workflow id
 * must be valid and exist. The category type name must be non-empty and found. The status maps
 * must be non-empty, and their old status ids must form exactly the full status set of one
 * workflow.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Models;
using FluentValidation;

namespace Brivitro.Application.Features.Workflows.Commands.ChangeWorkflowForType;

public class ChangeWorkflowForTypeCommandValidator : AbstractValidator<ChangeWorkflowForTypeCommand>
{
    public ChangeWorkflowForTypeCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command => command.WorkflowId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(command => command.WorkflowId)
                    .MustAsync(async (workflowId, cancellationToken) =>
                        await unitOfWork.WorkflowsRepository.GetByIdAsync(workflowId, cancellationToken) != null)
                    .WithErrorCode("NOT_FOUND")
                    .WithMessage("Workflow not found.");
            });

        RuleFor(command => command.WorkflowCategoryTypeName)
            .NotEmpty()
            .DependentRules(() =>
            {
                RuleFor(command => command.WorkflowCategoryTypeName)
                    .MustAsync(async (workflowCategoryTypeName, cancellationToken) =>
                        await unitOfWork.WorkflowCategoryTypesRepository.GetByWorkflowCategoryName(workflowCategoryTypeName, cancellationToken) != null)
                    .WithErrorCode("NOT_FOUND")
                    .WithMessage("Workflow category type not found.");
            });

        RuleFor(command => command.WorkflowStatusesMaps)
            .NotEmpty()
            .DependentRules(() =>
            {
                // Passes only when the matched statuses all share the first one's workflow, that
                // workflow has no other statuses, and there is one map per status. If a workflow
                // has statuses 1, 2 and 3, old ids 1, 2, 3 pass. Old ids 1, 2 fail because 3 != 2,
                // and old ids 1, 2, 3, 3 fail because 4 != 3.
                RuleFor(command => command.WorkflowStatusesMaps)
                    .MustAsync(async (maps, cancellationToken) =>
                    {
                        var oldStatusIds = maps.Select(map => map.OldStatusId).ToList();
                        var statuses = await unitOfWork.WorkflowStatusesRepository.GetAllAsync();
                        var existingStatuses = statuses.Where(status => oldStatusIds.Contains(status.WorkflowStatusId)).ToArray();
                        // No known old status id means the maps point at no workflow, so they fail
                        // at once.
                        if (existingStatuses.Length == 0)
                        {
                            return false;
                        }
                        var givenStatuses = statuses.Where(status => status.WorkflowId == existingStatuses.First().WorkflowId).ToArray();
                        return existingStatuses.All(status => status.WorkflowId == existingStatuses.First().WorkflowId)
                            && givenStatuses.Length == existingStatuses.Length && givenStatuses.Length == oldStatusIds.Count;
                    })
                    .WithMessage("Some statuses are not valid for this workflow.");
            });
    }
}
