/*
 * Rejects similar-columns count queries whose column id fails the shared id rule; whether the
 * column exists is not checked here.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Columns.Queries.GetSimilarColumnsByTitleOrNameCount;

public class GetSimilarColumnsByTitleOrNameCountQueryValidator : AbstractValidator<GetSimilarColumnsByTitleOrNameCountQuery>
{
    public GetSimilarColumnsByTitleOrNameCountQueryValidator()
    {
        RuleFor(getTabCounters => getTabCounters.ColumnId)
            .MustBeValidId();
    }
}
