/*
 * Checks each data source id with MustBeValidId, skipping the rule when the collection is null; an
 * empty collection yields no errors.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;
 
namespace Brivitro.Application.Features.StewardHub.Queries.GetTermSuggestions;

public sealed class GetTermSuggestionsQueryValidator : AbstractValidator<GetTermSuggestionsQuery>
{
    public GetTermSuggestionsQueryValidator()
    {
        RuleForEach(query => query.DataSourceId)
            .MustBeValidId<GetTermSuggestionsQuery>()
            .When(query => query.DataSourceId != null);
    }
}
