/*
 * Returns the badges attached to one object, grouped per license id, for use in tooltips. The
 * authorizer requires only the badges-governance license, and the validator checks the id and the
 * enum value. The handler loads badge links with their definitions, then shapes each group into
 * one tooltip item.
 */
namespace Brivitro.Application.Features.Tooltips.Queries.GetBadgesForObjectTooltip;

using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Shared.Enums;
using FluentValidation;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.CommonModels.Enums;
using Brivitro.LicenseShared.Licenses.Enums;

public record GetBadgesForObjectTooltipQuery(
    int ObjectId, 
    SharedObjectTypeEnum.ObjectType ObjectType) : IQueryRequest<IEnumerable<BadgeTooltipItemDTO>>;

/// <summary>
/// Gates on the license feature only; unlike the area tooltip query, it has no per-object
/// permission.
/// </summary>
public class GetBadgesForObjectTooltipQueryAuthorizer : PermissionAuthorizer<GetBadgesForObjectTooltipQuery>
{
    public GetBadgesForObjectTooltipQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.BadgesGovernance);
    }
}

internal sealed class GetBadgesForObjectTooltipQueryHandler(
    IUnitOfWork unitOfWork)
    : IQueryRequestHandler<GetBadgesForObjectTooltipQuery, IEnumerable<BadgeTooltipItemDTO>>
{
    public async Task<Result<IEnumerable<BadgeTooltipItemDTO>>> Handle(GetBadgesForObjectTooltipQuery request, CancellationToken cancellationToken)
    {
        List<BadgeLinks> badgeLinks = await unitOfWork.BadgeLinksRepository.GetBadgeLinksWithDefinitionsForObject(
            request.ObjectId, 
            request.ObjectType, 
            cancellationToken);

        // With no links, returns a successful empty sequence instead of an empty grouping.
        if (!badgeLinks.Any())
        {
            return Result<IEnumerable<BadgeTooltipItemDTO>>.Success([]);
        }

        // Example: links with LicenseId 5, 5 and 7 give two items. The item for 5 takes the later
        // of its two modification dates and lists its badges by ascending Badge.Sort.
        var badgesGroupedByUser = badgeLinks
            .GroupBy(link => link.LicenseId)
            .Select(group => new BadgeTooltipItemDTO
            {
                UserId = group.Key,
                LastModificationDate = group.Max(link => link.LastModificationDate),
                Definitions = group
                    .OrderBy(link => link.Badge.Sort)
                    .Select(link => new BadgeForObjectDto(
                        link.BadgeId,
                        link.Badge.IconType,
                        ColorPaletteEnum.StringToType(link.Badge.Color)))
                    .ToList()
            })
            .ToList();

        // The list is converted implicitly to the method's Result type.
        return badgesGroupedByUser;
    }
}

/// <summary>
/// Rejects ids that fail MustBeValidId and object types outside the defined enum values.
/// </summary>
public class GetBadgesForObjectTooltipQueryValidator : AbstractValidator<GetBadgesForObjectTooltipQuery>
{
    public GetBadgesForObjectTooltipQueryValidator()
    {
        RuleFor(x => x.ObjectId).MustBeValidId();
        RuleFor(x => x.ObjectType).IsInEnum();
    }
}
