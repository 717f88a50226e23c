/*
 * Applies the same ObjectId and ObjectType rules as the children-list validator, so the count and
 * list queries accept the same inputs.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.UseCases.GetChildrenListCount
{
    public sealed class GetChildrenListCountQueryValidator : AbstractValidator<GetChildrenListCountQuery>
    {
        public GetChildrenListCountQueryValidator()
        {
            RuleFor(query => query.ObjectId).MustBeValidId();
            RuleFor(query => query.ObjectType).MustBeValidObjectType();
        }
    }
}
