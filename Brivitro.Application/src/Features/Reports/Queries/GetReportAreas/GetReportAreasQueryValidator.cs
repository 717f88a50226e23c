/*
 * Validates the report areas query by applying the shared valid-id rule to its id only.
 */
namespace Brivitro.Application.Features.Reports.Queries.GetReportAreas;

using Brivitro.Application.Common.Validations;
using FluentValidation;

public class GetReportAreasQueryValidator : AbstractValidator<GetReportAreasQuery>
{
    public GetReportAreasQueryValidator()
    {
        this.RuleFor(getReportAreasQuery => getReportAreasQuery.Id).MustBeValidId();
    }
}
