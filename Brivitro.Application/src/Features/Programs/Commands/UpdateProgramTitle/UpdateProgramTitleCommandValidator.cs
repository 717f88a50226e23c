/*
 * Checks that the id passes the shared id rule and that the title stays within 80 characters.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Programs.Commands.UpdateProgramTitle;

public class UpdateProgramTitleCommandValidator : AbstractValidator<UpdateProgramTitleCommand>
{
    private const int MAXIMUM_TITLE_LENGTH = 80;

    public UpdateProgramTitleCommandValidator()
    {
        CustomValidationRules.MustBeValidId(this.RuleFor(programTitleCommand => programTitleCommand.Id));
        // MaximumLength ignores null, so a null title passes this rule.
        this.RuleFor(programTitleCommand => programTitleCommand.Title)
            .MaximumLength(MAXIMUM_TITLE_LENGTH).WithErrorCode("INVALID_TITLE");
    }
}
