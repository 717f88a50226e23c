/*
 * Validates an element flow details query: FlowIds must not be empty, and each id in it must pass
 * MustBeValidId.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataLineage.Queries.GetElementFlowDetails;
using FluentValidation;

namespace Brivitro.Application.Features.DataLineage.Queries.GetElementFlowsDetails;

public class GetElementFlowsDetailsQueryValidator : AbstractValidator<GetElementFlowsDetailsQuery>
{
    public GetElementFlowsDetailsQueryValidator()
    {
        RuleFor(command => command.FlowIds)
            .NotEmpty()
            .ChildRules(flowIds =>
            {
                flowIds.RuleForEach(id => id)
                    .MustBeValidId();
            });
    }
}
