/*
 * Checks only that the detailed data set query's id passes MustBeValidId; a missing data set is
 * reported by the handler.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataSets.Queries.GetDetailedDataSet;

public class GetDetailedDataSetQueryValidator : AbstractValidator<GetDetailedDataSetQuery>
{
    public GetDetailedDataSetQueryValidator()
    {
        RuleFor(getDetailedDataSetQuery => getDetailedDataSetQuery.Id)
            .MustBeValidId();
    }
}
