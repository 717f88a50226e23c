/*
 * Rejects glossary-entry queries whose column id fails the shared id rule; it does not check that
 * the column exists.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Columns.Queries.GetColumnGlossaryEntries;

public class GetColumnGlossaryEntriesQueryValidator : AbstractValidator<GetColumnGlossaryEntriesQuery>
{
    public GetColumnGlossaryEntriesQueryValidator()
    {
        RuleFor(getColumnGlossaryEntriesQuery => getColumnGlossaryEntriesQuery.Id)
            .MustBeValidId();
    }
}
