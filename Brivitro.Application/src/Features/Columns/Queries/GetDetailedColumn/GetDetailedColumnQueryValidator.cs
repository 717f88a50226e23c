/*
 * Checks only that the detailed-column query's id passes the shared id rule; a missing column is
 * reported by the handler instead.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Columns.Queries.GetDetailedColumn;

public class GetDetailedColumnQueryValidator : AbstractValidator<GetDetailedColumnQuery>
{
    public GetDetailedColumnQueryValidator()
    {
        RuleFor(getDetailedColumnQuery => getDetailedColumnQuery.Id)
            .MustBeValidId();
    }
}
