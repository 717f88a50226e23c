/*
 * Validates an edit request before the handler runs. It checks for a positive Id, applies the
 * shared model rules, and requires a title that no other custom field already uses.
 */
using Brivitro.Application.Features.CustomFields.Errors;
using Brivitro.Application.Features.CustomFields.Validators;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.CustomFields.Commands.UpdateCustomField
{
    public class UpdateCustomFieldCommandValidator : AbstractValidator<UpdateCustomFieldCommand>
    {
        public UpdateCustomFieldCommandValidator(IUnitOfWork unitOfWork)
        {
            RuleFor(updateCustomFieldCommand => updateCustomFieldCommand.CustomField.Id)
                .NotNull()
                .GreaterThan(0);

            RuleFor(updateCustomFieldCommand => updateCustomFieldCommand.CustomField)
                .MustBeValidCustomFieldModel();

            // Passes when no field has the title or when the match is the field being edited. For
            // example, renaming field 5 to a title held by field 7 fails with CF_TITLE_EXISTS. The
            // rule is skipped when Id or Title is null.
            RuleFor(updateCustomFieldCommand => updateCustomFieldCommand.CustomField)
                .MustAsync(async (cfModel, cancellationToken) =>
                {
                    var cfWithSameTitle = await unitOfWork.CustomFieldsRepository.GetCustomFieldByTitle(cfModel.Title, cancellationToken);

                    return cfWithSameTitle == null || cfWithSameTitle.CustomFieldId == cfModel.Id;
                })
                .When(custromField => custromField.CustomField.Id.HasValue && custromField.CustomField.Title != null)
                .WithErrorCode(CustomFieldErrors.titleExists.Code)
                .WithMessage(CustomFieldErrors.titleExists.Description);
        }
    }
}
