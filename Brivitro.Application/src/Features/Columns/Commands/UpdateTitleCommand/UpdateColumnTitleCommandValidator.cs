/*
 * Checks a title command: the id must be valid, and a non-null title must be shorter than the
 * limit.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Columns.Commands.UpdateTitleCommand;

public class UpdateColumnTitleCommandValidator : AbstractValidator<UpdateColumnTitleCommand>
{
    private const int MAX_TITLE_LENGTH = 80;

    public UpdateColumnTitleCommandValidator()
    {
        RuleFor(updateTitleCommand => updateTitleCommand.Id)
            .MustBeValidId();

        // LessThan makes exactly 80 characters fail: a 79-character title passes, an 80-character
        // one gets INVALID_TITLE; the When guard skips null titles so Length is never read on
        // null.
        RuleFor(updateTitleCommand => updateTitleCommand.Title.Length)
            .LessThan(MAX_TITLE_LENGTH)
            .When(updateTitleCommand => updateTitleCommand.Title is not null)
            .WithErrorCode("INVALID_TITLE");
    }
}
