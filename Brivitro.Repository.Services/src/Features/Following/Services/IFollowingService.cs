/*
 * Declares following reads: whether a follow exists, and the follower DTOs of one object.
 */
using Brivitro.Repository.Services.Features.Users.DTO;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;

namespace Brivitro.Repository.Services.Features.Following.Services;

public interface IFollowingService
{
    Task<bool> IsFollowing(FollowingObjectType objectType, int objectId);
    /// <summary>
    /// Argument order differs from IsFollowing: the object id comes first and the type second.
    /// </summary>
    Task<IEnumerable<FollowerDTO>> GetFollowers(int objectId, FollowingObjectType followingObjectType);
}
