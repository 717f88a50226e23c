/*
 * Validates GetLinksForObjectQuery with the shared CustomValidationRules: Id must pass
 * MustBeValidId, and ObjectType must pass MustBeValidObjectType.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksForObject;

public class GetLinksForObjectQueryValidator : AbstractValidator<GetLinksForObjectQuery>
{
    public GetLinksForObjectQueryValidator()
    {
        CustomValidationRules
            .MustBeValidId(RuleFor(getLinksForObjectQuery => getLinksForObjectQuery.Id));
        CustomValidationRules
            .MustBeValidObjectType(RuleFor(getLinksForObjectQuery => getLinksForObjectQuery.ObjectType));
    }
}
