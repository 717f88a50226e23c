/*
 * Declares two follower writes, save and add, each taking only a following object type and an
 * object id.
 */
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;

namespace Brivitro.Repository.Services.Features.Following.Services;

public interface IFollowingAttachService
{
    Task SaveFollower(FollowingObjectType objectType, int objectId);
    Task AddFollower(FollowingObjectType objectType, int objectId);
}
