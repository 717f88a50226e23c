/*
 * Rejects a delete command whose CustomFieldId fails the shared MustBeValidId rule; no other
 * property is checked.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.CustomFields.Commands.DeleteCustomField;

public class DeleteCustomFieldCommandValidator : AbstractValidator<DeleteCustomFieldCommand>
{
    public DeleteCustomFieldCommandValidator()
    {
        RuleFor(deleteCustomFieldCommand => deleteCustomFieldCommand.CustomFieldId)
            .MustBeValidId();

    }
}
