/*
 * Validates tab counter queries: ObjectId must pass the shared id rule and ObjectType the shared
 * object-type rule, each checked as its own rule.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Reports.Queries.GetTabCounters;

public class GetReportTabCountersQueryValidator : AbstractValidator<GetReportTabCountersQuery>
{
    public GetReportTabCountersQueryValidator()
    {
        RuleFor(query => query.ObjectId).MustBeValidId();
        RuleFor(query => query.ObjectType).MustBeValidObjectType();
    }
}
