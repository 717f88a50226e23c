/*
 * Rejects children-list queries whose ObjectId or ObjectType fails the shared ID and object-type
 * validation rules.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.UseCases.GetChildrenList
{
    public sealed class GetChildrenListQueryValidator : AbstractValidator<GetChildrenListQuery>
    {
        public GetChildrenListQueryValidator()
        {
            RuleFor(query => query.ObjectId).MustBeValidId();
            RuleFor(query => query.ObjectType).MustBeValidObjectType();
        }
    }
}
