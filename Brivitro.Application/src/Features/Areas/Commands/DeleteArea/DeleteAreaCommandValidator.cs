/*
 * Validates DeleteAreaCommand in two stages. AreaId must first pass the shared valid-id rule. Only
 * when it does, the dependent rule queries the repository to check that the area exists, and fails
 * with the notFound code and message otherwise.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Areas.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Areas.Commands.DeleteArea;

public class DeleteAreaCommandValidator : AbstractValidator<DeleteAreaCommand>
{
    public DeleteAreaCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command => command.AreaId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(query => query.AreaId)
                    .MustAsync(async (areaId, cancellationToken) => await unitOfWork.AreasRepository.ExistsAsync(areaId, cancellationToken))
                    .WithErrorCode(AreaErrors.notFound.Code)
                    .WithMessage(AreaErrors.notFound.Description);
            });
    }
}
