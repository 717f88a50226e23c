/*
 * Validates the custom fields command in two independent chains, one for the report id and one for
 * the submitted field values.
 */
namespace Brivitro.Application.Features.Reports.Commands.PutReportCustomFields;

using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using Brivitro.Application.Features.Reports.Errors;
using Brivitro.Persistence;
using FluentValidation;

public class PutReportCustomFieldsCommandValidator : AbstractValidator<PutReportCustomFieldsCommand>
{
    public PutReportCustomFieldsCommandValidator(IUnitOfWork unitOfWork, ICustomFieldValueValidatorFactory fieldValueValidatorFactory)
    {
        RuleFor(query => query.ReportId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(query => query.ReportId)
                    .MustAsync(async (reportId, cancellationToken) => await unitOfWork.ReportsRepository.ExistsAsync(reportId, cancellationToken))
                    .WithErrorCode(ReportErrors.notFound.Code)
                    .WithMessage(ReportErrors.notFound.Description);
            });
        // Field values are checked by a shared extension that receives the unit of work and the
        // value validator factory.
        RuleFor(command => command.CustomFields.Fields)
            .MustBeValid(unitOfWork, fieldValueValidatorFactory);
    }
}
