/*
 * Checks that the command's Id passes the shared valid-id rule and that Title is at most 80
 * characters, reported under the INVALID_TITLE code; FluentValidation's length rule lets a null
 * title pass.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Areas.Commands.UpdateAreaTitle;

public class UpdateAreaTitleCommandValidator : AbstractValidator<UpdateAreaTitleCommand>
{
    private const int MAX_TITLE_LENGTH = 80;

    public UpdateAreaTitleCommandValidator()
    {
        RuleFor(updateAreaTitleCommand => updateAreaTitleCommand.Id).MustBeValidId();
        RuleFor(updateAreaTitleCommand => updateAreaTitleCommand.Title).MaximumLength(MAX_TITLE_LENGTH)
            .WithErrorCode("INVALID_TITLE");
    }
}
