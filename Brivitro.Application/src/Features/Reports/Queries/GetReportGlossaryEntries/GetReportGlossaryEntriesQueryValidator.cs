/*
 * Validates the glossary entries query with the shared MustBeValidId rule on its Id. It does not
 * check that the report exists.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Reports.Queries.GetReportGlossaryEntries
{
    public class GetReportGlossaryEntriesQueryValidator : AbstractValidator<GetReportGlossaryEntriesQuery>
    {
        public GetReportGlossaryEntriesQueryValidator()
        {
            RuleFor(getReportGlossaryEntriesQuery => getReportGlossaryEntriesQuery.Id).MustBeValidId();
        }
    }
}
