/*
 * Validates a visualization request by requiring its widget id to pass the shared id rule.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization;

public class GetVisualizationQueryValidator : AbstractValidator<GetVisualizationQuery>
{
    public GetVisualizationQueryValidator()
    {
        RuleFor(query => query.Id).MustBeValidId();
    }
}
