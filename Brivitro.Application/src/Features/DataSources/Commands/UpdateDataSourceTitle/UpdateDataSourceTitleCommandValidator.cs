/*
 * Validates the title command: the id must pass MustBeValidId and the title may hold at most 80
 * characters.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Commands.UpdateDataSourceTitle;

public class UpdateDataSourceTitleCommandValidator : AbstractValidator<UpdateDataSourceTitleCommand>
{
    private const int MAXIMUM_TITLE_LENGTH = 80;
    
    public UpdateDataSourceTitleCommandValidator()
    {
        RuleFor(updateDataSourceTitleCommand => updateDataSourceTitleCommand.Id)
            .MustBeValidId();
        
        // An 81-character title fails with code INVALID_TITLE; a null title passes this length
        // rule.
        RuleFor(updateDataSourceTitleCommand => updateDataSourceTitleCommand.Title)
            .MaximumLength(MAXIMUM_TITLE_LENGTH)
            .WithErrorCode("INVALID_TITLE");
    }
}
