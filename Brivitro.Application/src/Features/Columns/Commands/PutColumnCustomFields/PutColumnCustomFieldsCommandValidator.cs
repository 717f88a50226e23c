/*
 * Validates the custom-fields command in two independent parts: the column id, which must be well
 * formed and exist, and the field values.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Columns.Errors;
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Columns.Commands.PutColumnCustomFields;

public class PutColumnCustomFieldsCommandValidator : AbstractValidator<PutColumnCustomFieldsCommand>
{
    public PutColumnCustomFieldsCommandValidator(
        IUnitOfWork unitOfWork,
        ICustomFieldValueValidatorFactory fieldValueValidatorFactory)
    {
        RuleFor(query => query.ColumnId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                // DependentRules runs this database check only after the id passes MustBeValidId,
                // so a malformed id never reaches the repository; a missing column reports the
                // column not-found code and description.
                RuleFor(query => query.ColumnId)
                    .MustAsync(async (columnId, cancellationToken) =>
                        await unitOfWork.ColumnsRepository.ExistsAsync(columnId, cancellationToken))
                    .WithErrorCode(ColumnErrors.notFound.Code)
                    .WithMessage(ColumnErrors.notFound.Description);
            });

        // Each field value is checked against the unit of work and the value validators supplied
        // by the factory.
        RuleFor(command => command.CustomFields.Fields)
            .MustBeValid(unitOfWork, fieldValueValidatorFactory);
    }
}
