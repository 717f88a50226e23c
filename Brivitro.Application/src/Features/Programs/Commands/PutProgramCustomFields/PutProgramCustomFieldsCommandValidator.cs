/*
 * Validates the custom field command: the program id must pass the shared id rule and name an
 * existing program, and the field values are checked by a shared rule using the field value
 * validator factory.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using Brivitro.Application.Features.Programs.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Programs.Commands.PutProgramCustomFields;

public class PutProgramCustomFieldsCommandValidator : AbstractValidator<PutProgramCustomFieldsCommand>
{
    public PutProgramCustomFieldsCommandValidator(IUnitOfWork unitOfWork,
        ICustomFieldValueValidatorFactory fieldValueValidatorFactory)
    {
        // DependentRules keeps the database existence check from running when the id already fails
        // the basic id rule.
        CustomValidationRules.MustBeValidId(this.RuleFor(query => query.ProgramId)).DependentRules(() =>
        {
            this.RuleFor(query => query.ProgramId)
                .MustAsync(async (programId, cancellationToken) =>
                    await unitOfWork.ProgramsRepository.ExistsAsync(programId, cancellationToken))
                .WithErrorCode(ProgramErrors.notFound.Code).WithMessage(ProgramErrors.notFound.Description);
        });

        CustomValidationRules.MustBeValid(
                this.RuleFor(command => command.CustomFields.Fields), unitOfWork,
                fieldValueValidatorFactory);
    }
}
