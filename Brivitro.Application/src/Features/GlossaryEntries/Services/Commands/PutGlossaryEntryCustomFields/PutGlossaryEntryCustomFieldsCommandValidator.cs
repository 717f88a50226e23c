/*
 * Validates the custom-field command in two parts. The entry id must pass the shared id check and
 * then exist in the repository. The field list must pass the shared custom-field validation.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using Brivitro.Application.Features.GlossaryEntries.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Commands.PutGlossaryEntryCustomFields;

public class PutGlossaryEntryCustomFieldsCommandValidator : AbstractValidator<PutGlossaryEntryCustomFieldsCommand>
{
    public PutGlossaryEntryCustomFieldsCommandValidator(IUnitOfWork unitOfWork, ICustomFieldValueValidatorFactory fieldValueValidatorFactory)
    {
        RuleFor(query => query.GlossaryEntryId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                // This is inside DependentRules, so the database lookup runs only for an id that
                // passed the id check. A missing entry reports the not-found code and message.
                RuleFor(query => query.GlossaryEntryId)
                    .MustAsync(async (glossaryEntryId, cancellationToken) =>
                        await unitOfWork.GlossaryEntriesRepository.ExistsAsync(glossaryEntryId, cancellationToken))
                    .WithErrorCode(GlossaryEntryErrors.notFound.Code)
                    .WithMessage(GlossaryEntryErrors.notFound.Description);
            });
        // This rule runs whatever the outcome of the id rules.
        RuleFor(command => command.CustomFields.Fields).MustBeValid(unitOfWork: unitOfWork, fieldValueValidatorFactory: fieldValueValidatorFactory);
    }
}
