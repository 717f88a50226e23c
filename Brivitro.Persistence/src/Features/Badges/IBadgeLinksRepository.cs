using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.Badges;

/// <summary>
/// Links between badges and catalog objects; an object is identified by its id and object type
/// together.
/// </summary>
public interface IBadgeLinksRepository : IRepository<BadgeLinks>
{
    Task AddBadgeLink(BadgeLinks badgeLinks, CancellationToken cancellationToken);
    /// <summary>
    /// Only marks the link for removal; it is deleted on SaveChangesAsync.
    /// </summary>
    void RemoveBadgeLink(BadgeLinks badgeLinks);
    Task<BadgeLinks> GetLinkById(int badgeLinkId, CancellationToken cancellationToken);
    Task<List<BadgeLinks>> GetBadgesForObject(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken);
    /// <summary>
    /// A set of ids with types, so one call covers objects of mixed types without duplicates.
    /// </summary>
    Task<List<BadgeLinks>> GetBadgesForObjects(HashSet<ObjectIdWithType> objects, CancellationToken cancellationToken);
    /// <summary>
    /// Includes the badge definitions, unlike GetBadgesForObject.
    /// </summary>
    Task<List<BadgeLinks>> GetBadgeLinksWithDefinitionsForObject(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken);
    /// <summary>
    /// Removes all badge links for the given objects of one type, for example when those objects
    /// are deleted.
    /// </summary>
    Task DeleteBadges(IEnumerable<int> objectIds, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken);
}
