/*
 * Deletes following records for a set of object ids of one FollowingObjectType, which is reached
 * through the using static directive, and a token is required.
 */
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;

namespace Brivitro.Persistence.Features.Following;

public interface IFollowingRepository
{
    Task DeleteFollowing(IEnumerable<int> objectIds, FollowingObjectType followingObjectType, CancellationToken cancellationToken);
}
