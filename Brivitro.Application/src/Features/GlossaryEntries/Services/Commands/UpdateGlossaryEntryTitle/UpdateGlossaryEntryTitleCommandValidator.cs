/*
 * Checks a title update: the id must pass the shared id rule, and the title may be at most 80
 * characters or it fails with code INVALID_TITLE.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Commands.UpdateGlossaryEntryTitle;

public class UpdateGlossaryEntryTitleCommandValidator : AbstractValidator<UpdateGlossaryEntryTitleCommand>
{
    private const int MAX_TITLE_LENGTH = 80;
    public UpdateGlossaryEntryTitleCommandValidator()
    {
        RuleFor(updateGlossaryEntryTitleCommand => updateGlossaryEntryTitleCommand.Id).MustBeValidId();
        RuleFor(updateGlossaryEntryTitleCommand => updateGlossaryEntryTitleCommand.Title)
            .MaximumLength(MAX_TITLE_LENGTH).WithErrorCode("INVALID_TITLE");
    }
}
