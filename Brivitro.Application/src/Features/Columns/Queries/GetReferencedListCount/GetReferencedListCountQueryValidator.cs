/*
 * Rejects referenced-list count queries whose column id fails the shared id rule, without looking
 * the column up.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Columns.Queries.GetReferencedListCount;

public class GetReferencedListCountQueryValidator : AbstractValidator<GetReferencedListCountQuery>
{
    public GetReferencedListCountQueryValidator()
    {
        RuleFor(query => query.ColumnId)
            .MustBeValidId();
    }
}
