/*
 * Validates GetObjectFlowsDetailsQuery. ProcessIds must be non-empty, and each element must pass
 * the shared MustBeValidId rule.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Public.Models.Public.v1.Common;
using FluentValidation;
using MediatR;

namespace Brivitro.Application.Features.DataLineage.Queries.GetObjectFlowsDetails;

public class GetObjectFlowsDetailsQueryValidator : AbstractValidator<GetObjectFlowsDetailsQuery>
{
    public GetObjectFlowsDetailsQueryValidator()
    {
        RuleFor(command => command.ProcessIds)
            .NotEmpty()
            .ChildRules(flowIds =>
            {
                // Each id is checked on its own, so one invalid id fails the whole query even when
                // the rest are valid.
                flowIds.RuleForEach(id => id).MustBeValidId();
            });
    }
}
