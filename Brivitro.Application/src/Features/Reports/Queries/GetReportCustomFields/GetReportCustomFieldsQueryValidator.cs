/*
 * Validates the custom fields query in two stages. The report Id must first pass MustBeValidId,
 * and only then is the repository asked whether the report exists.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Reports.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Reports.Queries.GetReportCustomFields
{
    public class GetReportCustomFieldsQueryValidator : AbstractValidator<GetReportCustomFieldsQuery>
    {
        public GetReportCustomFieldsQueryValidator(IUnitOfWork unitOfWork)
        {
            RuleFor(query => query.ReportId).MustBeValidId().DependentRules(() =>
            {
                // When ExistsAsync returns false, the failure carries the report not-found error
                // code and description.
                RuleFor(query => query.ReportId).MustAsync(async (reportId, cancellationToken) =>
                    await unitOfWork.ReportsRepository.ExistsAsync(reportId, cancellationToken))
                    .WithErrorCode(ReportErrors.notFound.Code)
                    .WithMessage(ReportErrors.notFound.Description);
            });
        }
    }
}
