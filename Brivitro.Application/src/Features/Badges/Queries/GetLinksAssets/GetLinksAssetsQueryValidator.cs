using FluentValidation;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksAssets;

/// <summary>
/// The group must be non-empty and parse to a real group. A group that parses to None is rejected.
/// </summary>
public class GetLinksAssetsQueryValidator : AbstractValidator<GetLinksAssetsQuery>
{
    public GetLinksAssetsQueryValidator()
    {
        RuleFor(getLinksForObjectQuery => getLinksForObjectQuery.Group)
            .NotEmpty()
            .Must(groupString =>
            {
                SharedObjectTypeGroupEnum.ObjectTypeGroup group = SharedObjectTypeGroupEnum.StringToType(groupString);

                if (group is SharedObjectTypeGroupEnum.ObjectTypeGroup.None)
                {
                    return false;
                }

                return true;
            });
    }
}
