/*
 * Only the column id is validated; the description may be any string, including null or empty.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Columns.Commands.UpdateDescriptionCommand;

public class UpdateColumnDescriptionCommandValidator : AbstractValidator<UpdateDescriptionCommand>
{
    public UpdateColumnDescriptionCommandValidator()
    {
        RuleFor(updateDescriptionCommand => updateDescriptionCommand.Id)
            .MustBeValidId();
    }
}
