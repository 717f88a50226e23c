/*
 * Declares attach and detach by following object type and object id, with no user or token
 * argument.
 */
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;

namespace Brivitro.Repository.Services.Features.Following.Services;

public interface IFollowingWriteService
{
    Task Detach(FollowingObjectType objectType, int objectId);
    Task Attach(FollowingObjectType objectType, int objectId);
}
