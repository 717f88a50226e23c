/*
 * Validates the tab counters query: the id must pass the shared valid-id rule and the object type
 * the shared object-type rule, each checked on its own.
 */
namespace Brivitro.Application.Features.Programs.Queries.GetProgramTabCounters;

using Brivitro.Application.Common.Validations;
using FluentValidation;

public class GetProgramTabCountersQueryValidator : AbstractValidator<GetProgramTabCountersQuery>
{
    public GetProgramTabCountersQueryValidator()
    {
        this.RuleFor(query => query.ObjectId).MustBeValidId();
        this.RuleFor(query => query.ObjectType).MustBeValidObjectType();
    }
}
