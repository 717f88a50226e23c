/*
 * Checks each data source id in the count query with MustBeValidId, applying the rule only when
 * the collection is not null.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;
 
namespace Brivitro.Application.Features.StewardHub.Queries.GetTermSuggestionsCount;

public sealed class GetTermSuggestionsCountQueryValidator : AbstractValidator<GetTermSuggestionsCountQuery>
{
    public GetTermSuggestionsCountQueryValidator()
    {
        RuleForEach(query => query.DataSourceId)
            .MustBeValidId<GetTermSuggestionsCountQuery>()
            .When(query => query.DataSourceId != null);
    }
}
