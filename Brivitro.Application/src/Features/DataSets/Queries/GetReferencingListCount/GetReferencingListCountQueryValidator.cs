/*
 * Validates the referencing count query: ObjectId must pass MustBeValidId and ObjectClass must
 * pass MustBeValidObjectType, as separate rules that can both fail.
 */
using FluentValidation;
using Brivitro.Application.Common.Validations;

namespace Brivitro.Application.Features.DataSets.Queries.GetReferencingListCount;
public class GetReferencingListCountQueryValidator : AbstractValidator<GetReferencingListCountQuery>
{
    public GetReferencingListCountQueryValidator()
    {
        RuleFor(query => query.ObjectId)
            .MustBeValidId();
        RuleFor(query => query.ObjectClass)
            .MustBeValidObjectType();
    }
}
