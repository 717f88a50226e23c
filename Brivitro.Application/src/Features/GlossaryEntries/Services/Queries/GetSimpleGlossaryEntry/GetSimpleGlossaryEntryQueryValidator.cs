/*
 * Declares the FluentValidation rule for the single glossary entry query: its Id must satisfy the
 * shared MustBeValidId rule.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetSimpleGlossaryEntry;

public class GetSimpleGlossaryEntryQueryValidator : AbstractValidator<GetSimpleGlossaryEntryQuery>
{
    public GetSimpleGlossaryEntryQueryValidator()
    {
        RuleFor(getSimpleGlossaryEntryQuery => getSimpleGlossaryEntryQuery.Id).MustBeValidId();
    }
}
