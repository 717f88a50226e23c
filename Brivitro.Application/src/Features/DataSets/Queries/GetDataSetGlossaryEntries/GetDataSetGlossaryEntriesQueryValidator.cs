/*
 * Rejects glossary entry queries whose data set id fails MustBeValidId; the existence of the data
 * set is left to the repository call.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataSets.Queries.GetDataSetGlossaryEntries;

public class GetDataSetGlossaryEntriesQueryValidator : AbstractValidator<GetDataSetGlossaryEntriesQuery>
{
    public GetDataSetGlossaryEntriesQueryValidator()
    {
        RuleFor(getDataSetGlossaryEntriesQuery => getDataSetGlossaryEntriesQuery.Id)
            .MustBeValidId();
    }
}
