/*
 * Checks an inflow query: the data source id must be a valid id, its type a valid object type, and
 * each context object a valid object link.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagramInflow;

public class GetDataSourceLineageDiagramInflowQueryValidator : AbstractValidator<GetDataSourceLineageDiagramInflowQuery>
{
    public GetDataSourceLineageDiagramInflowQueryValidator()
    {
        RuleFor(request => request.DataSourceId)
            .MustBeValidId();
        RuleFor(request => request.DataSourceType)
            .MustBeValidObjectType();

        RuleForEach(request => request.ContextObjects)
            .MustBeValidObjectLink();
    }
}
