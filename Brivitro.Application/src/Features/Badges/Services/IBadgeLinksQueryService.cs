/*
 * Looks up badges for assets, either for one object given its id and type or for a batch of
 * id-and-type pairs returned as a BadgesDictionary. Badge definitions come in a filtered form and
 * an all form, both keyed the same way. Every method requires a cancellation token.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;
using Brivitro.Persistence.Features.Badges.Models;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.Badges.Services;

public interface IBadgeLinksQueryService
{
    Task<List<BadgeItemDTO>> GetBadges(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken);
    Task<BadgesDictionary<BadgeItemDTO>> GetBadges(IEnumerable<ObjectIdWithType> objects, CancellationToken cancellationToken);
    Task<BadgesDictionary<BadgeForObjectDto>> GetBadgeDefinitionsFiltered(IEnumerable<ObjectIdWithType> objects, CancellationToken cancellationToken);
    Task<BadgesDictionary<BadgeForObjectDto>> GetBadgeDefinitionsAll(IEnumerable<ObjectIdWithType> objects, CancellationToken cancellationToken);
}
