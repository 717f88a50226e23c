/*
 * Fetches the badges for one object through IBadgeLinksQueryService and wraps the resulting list
 * in a BadgesContainer.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksForObject;

internal sealed class GetLinksForObjectQueryHandler 
    : IQueryRequestHandler<GetLinksForObjectQuery, BadgesContainer>
{
    private readonly IBadgeLinksQueryService _badgeLinksQueryService;

    public GetLinksForObjectQueryHandler(IBadgeLinksQueryService badgeLinksQueryService)
    {
        _badgeLinksQueryService = badgeLinksQueryService;
    }

    public async Task<Result<BadgesContainer>> Handle(GetLinksForObjectQuery request, CancellationToken cancellationToken)
    {
        // StringToType maps the type string to the enum. The ! and .Value assume it parses,
        // because a null result would make .Value throw InvalidOperationException.
        return new BadgesContainer(await _badgeLinksQueryService.GetBadges(request.Id, SharedObjectTypeEnum.StringToType(request.ObjectType)!.Value, cancellationToken));
    }
}
