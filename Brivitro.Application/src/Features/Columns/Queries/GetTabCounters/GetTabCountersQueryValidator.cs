/*
 * Checks that a tab-counters query carries a column id that passes the shared MustBeValidId rule.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Columns.Queries.GetTabCounters;
public class GetTabCountersQueryValidator : AbstractValidator<GetTabCountersQuery>
{
    public GetTabCountersQueryValidator()
    {
        RuleFor(getTabCounters => getTabCounters.ColumnId).MustBeValidId();
    }
}
