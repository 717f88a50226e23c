using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Areas.Errors;
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Areas.Commands.PutAreaCustomFields;

/// <summary>
/// Validates PutAreaCustomFieldsCommand. AreaId must pass the valid-id rule before the database
/// existence check runs. The custom field values are checked in a separate rule, using the unit of
/// work and the field value validator factory, so they are validated even when the area id fails.
/// </summary>
public class PutAreaCustomFieldsCommandValidator : AbstractValidator<PutAreaCustomFieldsCommand>
{
    public PutAreaCustomFieldsCommandValidator(IUnitOfWork unitOfWork, ICustomFieldValueValidatorFactory fieldValueValidatorFactory)
    {
        RuleFor(query => query.AreaId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(query => query.AreaId)
                    .MustAsync(async (reportId, cancellationToken) => await unitOfWork.AreasRepository.ExistsAsync(reportId, cancellationToken))
                    .WithErrorCode(AreaErrors.notFound.Code)
                    .WithMessage(AreaErrors.notFound.Description);
            });

        RuleFor(command => command.CustomFields.Fields)
            .MustBeValid(unitOfWork, fieldValueValidatorFactory);
    }
}
