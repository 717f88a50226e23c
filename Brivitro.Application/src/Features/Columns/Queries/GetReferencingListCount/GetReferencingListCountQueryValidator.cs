/*
 * Rejects referencing-list count queries whose column id fails the shared id rule, without looking
 * the column up.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Columns.Queries.GetReferencingListCount;

public class GetReferencingListCountQueryValidator : AbstractValidator<GetReferencingListCountQuery>
{
    public GetReferencingListCountQueryValidator()
    {
        RuleFor(query => query.ColumnId)
            .MustBeValidId();
    }
}
