/*
 * Checks the outflow query's id and type with the shared rules, and every entry in ContextObjects
 * with the shared object-link rule.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagramOutflow;

public class GetDataSourceLineageDiagramOutflowQueryValidator
    : AbstractValidator<GetDataSourceLineageDiagramOutflowQuery>
{
    public GetDataSourceLineageDiagramOutflowQueryValidator()
    {
        RuleFor(request => request.DataSourceId)
            .MustBeValidId();

        RuleFor(request => request.DataSourceType)
            .MustBeValidObjectType();

        // RuleForEach applies the link rule to each context object on its own, so one bad entry is
        // reported without hiding the others.
        RuleForEach(request => request.ContextObjects)
            .MustBeValidObjectLink();
    }
}
