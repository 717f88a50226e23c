using FluentValidation;
using Brivitro.Persistence.Features.Badges.Constants;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksAssets;

/// <summary>
/// The group must be non-empty and parse to a real group. NoGroup and Other are both rejected.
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

                if (group is SharedObjectTypeGroupEnum.ObjectTypeGroup.NoGroup or SharedObjectTypeGroupEnum.ObjectTypeGroup
                        .Other)
                {
                    return false;
                }

                return true;
            });
    }
}
