using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataSets.Queries.GetTabCounter;

public class GetTabCountersQueryValidator : AbstractValidator<GetTabCountersQuery>
{
    public GetTabCountersQueryValidator()
    {
        // Both rules run independently, so one request can report errors for the id and the type
        // together.
        RuleFor(query => query.ObjectId).MustBeValidId();

        RuleFor(query => query.ObjectType)
            .MustBeValidObjectType();
    }
}
