/*
 * Rejects delete commands whose term id fails the shared id check or names no existing glossary
 * entry. The existence lookup is a dependent rule, so it queries the repository only after the id
 * check passes. A failed lookup carries the notFound code and description.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.GlossaryEntries.Commands.DeleteGlossaryEntry;

public class DeleteGlossaryEntryCommandValidator: AbstractValidator<DeleteGlossaryEntryCommand>
{
    public DeleteGlossaryEntryCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command=> command.TermId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(query => query.TermId)
                    .MustAsync(async (domainId, cancellationToken) => 
                        await unitOfWork.GlossaryEntriesRepository.ExistsAsync(domainId, cancellationToken)
                    )
                    .WithMessage(Errors.GlossaryEntryErrors.notFound.Description)
                    .WithErrorCode(Errors.GlossaryEntryErrors.notFound.Code);
            });
    }
}
