/*
 * Checks only that a count query's route Group is non-empty; unlike the assets validator,
 * unrecognised groups pass.
 */
using FluentValidation;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksAssetsCount;

public class GetLinksAssetsCountQueryValidator : AbstractValidator<GetLinksAssetsCountQuery>
{
    public GetLinksAssetsCountQueryValidator()
    {
        RuleFor(getLinksForObjectQuery => getLinksForObjectQuery.Group)
            .NotEmpty();
    }
}
