/*
 * Rejects a delete unless the id passes the shared id check and a badge with that id exists.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Badges.Commands.DeleteBadge;

public class DeleteBadgeCommandValidator : AbstractValidator<DeleteBadgeCommand>
{
    public DeleteBadgeCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command => command.Id)
            .MustBeValidId()
            .DependentRules(() =>
            {
                // This lookup runs only after MustBeValidId passes, so an id that fails that check
                // never reaches the database.
                RuleFor(command => command.Id).MustAsync(async (id, cancellationToken) =>
                {
                    return await unitOfWork.BadgesRepository.GetByIdAsync(id, cancellationToken) != null;
                });
            });
    }
}
