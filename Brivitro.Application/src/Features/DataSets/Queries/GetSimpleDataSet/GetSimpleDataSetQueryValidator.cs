/*
 * Checks that the Id of a GetSimpleDataSetQuery passes the shared MustBeValidId rule.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataSets.Queries.GetSimpleDataSet;
public class GetSimpleDataSetQueryValidator : AbstractValidator<GetSimpleDataSetQuery>
{
    public GetSimpleDataSetQueryValidator()
    {
        RuleFor(getSimpleDataSetQuery => getSimpleDataSetQuery.Id).MustBeValidId();
    }
}
