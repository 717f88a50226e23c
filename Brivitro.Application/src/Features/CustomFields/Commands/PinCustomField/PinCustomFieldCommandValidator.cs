/*
 * Requires CustomFieldId to pass MustBeValidId; Pinned has no rule, so either true or false is
 * accepted.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.CustomFields.Commands.PinCustomField;

public class PinCustomFieldCommandValidator : AbstractValidator<PinCustomFieldCommand>
{
    public PinCustomFieldCommandValidator()
    {
        RuleFor(addCustomFieldCommand => addCustomFieldCommand.CustomFieldId)
            .MustBeValidId();

    }
}
