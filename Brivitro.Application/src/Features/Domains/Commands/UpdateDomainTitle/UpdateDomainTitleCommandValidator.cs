/*
 * Checks a title update. The id must be well-formed and the title at most 80 characters long. An
 * empty title passes.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Domains.Commands.UpdateDomainTitle;

public class UpdateDomainTitleCommandValidator : AbstractValidator<UpdateDomainTitleCommand>
{
    private const int MAX_TITLE_LENGTH = 80;

    public UpdateDomainTitleCommandValidator()
    {
        RuleFor(updateDomainTitleCommand => updateDomainTitleCommand.Id).MustBeValidId();

        // For example, an 81-character title fails with code INVALID_TITLE.
        RuleFor(updateDomainTitleCommand => updateDomainTitleCommand.Title)
            .MaximumLength(MAX_TITLE_LENGTH)
            .WithErrorCode("INVALID_TITLE");
    }
}
