/*
 * Checks that a simple-column query carries an id that passes the shared MustBeValidId rule.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Columns.Queries.GetSimpleColumn;
public class GetSimpleColumnQueryValidator : AbstractValidator<GetSimpleColumnQuery>
{
    public GetSimpleColumnQueryValidator()
    {
        RuleFor(getSimpleColumnQuery => getSimpleColumnQuery.Id).MustBeValidId();
    }
}
