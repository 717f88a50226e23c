/*
 * Validates the route values: ObjectId must pass MustBeValidId and ObjectClass must pass
 * MustBeValidObjectType, as independent rules that can both fail.
 */
using FluentValidation;
using Brivitro.Application.Common.Validations;

namespace Brivitro.Application.Features.DataSets.Queries.GetReferencedListCount;
public class GetReferencedListCountQueryValidator : AbstractValidator<GetReferencedListCountQuery>
{
    public GetReferencedListCountQueryValidator()
    {
        RuleFor(query => query.ObjectId)
            .MustBeValidId();
        RuleFor(query => query.ObjectClass)
            .MustBeValidObjectType();
    }
}
