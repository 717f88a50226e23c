/*
 * Validates the glossary-entries query: its Id must satisfy MustBeValidId, and no lookup is made
 * to confirm that the program exists.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramGlossaryEntries;

public class GetProgramGlossaryEntriesQueryValidator : AbstractValidator<GetProgramGlossaryEntriesQuery>
{
    public GetProgramGlossaryEntriesQueryValidator()
    {
        RuleFor(getProgramGlossaryEntriesQuery => getProgramGlossaryEntriesQuery.Id)
            .MustBeValidId();
    }
}
