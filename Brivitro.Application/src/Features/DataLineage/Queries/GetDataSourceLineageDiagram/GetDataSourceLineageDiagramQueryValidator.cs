/*
 * Checks a diagram query with two shared rules: DataSourceId must pass the valid-id check and
 * DataSourceType the valid-object-type check, each reported independently.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagram;

public class GetDataSourceLineageDiagramQueryValidator : AbstractValidator<GetDataSourceLineageDiagramQuery>
{
    public GetDataSourceLineageDiagramQueryValidator()
    {
        RuleFor(request => request.DataSourceId)
            .MustBeValidId();

        RuleFor(request => request.DataSourceType)
            .MustBeValidObjectType();
    }
}
