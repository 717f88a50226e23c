/*
 * Validates an add-custom-field command: no id may be supplied, the field count must stay under
 * the maximum, and the model must pass the shared custom field rules. A supplied title must also
 * not already belong to an existing custom field.
 */
using System.Threading;
using Brivitro.Application.Features.CustomFields.Errors;
using Brivitro.Application.Features.CustomFields.Validators;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.CustomFields.Commands.AddCustomField;
public class AddCustomFieldCommandValidator : AbstractValidator<AddCustomFieldCommand>
{
    public AddCustomFieldCommandValidator(IUnitOfWork unitOfWork)
    {
        // An add request that carries an id fails validation.
        RuleFor(addCustomFieldCommand => addCustomFieldCommand.CustomField.Id).Null();
        CustomFieldCustomValidators.CFCountMustBeLessThanMax(RuleFor(addCustomFieldCommand => addCustomFieldCommand), unitOfWork);
        CustomFieldCustomValidators.MustBeValidCustomFieldModel(RuleFor(addCustomFieldCommand => addCustomFieldCommand.CustomField));

        RuleFor(updateCustomFieldCommand => updateCustomFieldCommand.CustomField.Title)
        .MustAsync(async (string title, CancellationToken cancellationToken) =>
        {
            // The title is free only when the repository finds no custom field with it; a null
            // title skips this check because of the When clause.
            return await unitOfWork.CustomFieldsRepository.GetCustomFieldByTitle(title, cancellationToken) is null;
        })
        .When(addCustomFieldCommand => addCustomFieldCommand.CustomField.Title != null)
        .WithErrorCode(CustomFieldErrors.titleExists.Code)
        .WithMessage(CustomFieldErrors.titleExists.Description);
    }
}
