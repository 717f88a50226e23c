/*
 * Declares a lookup of user ids for one following object type across any number of object ids.
 * Through params, those ids can be passed inline or as an array.
 */
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;

namespace Brivitro.Repository.Services.Features.Following.Interfaces;

public interface INotificationUsersService
{
    Task<IEnumerable<int>> GetUserIds(FollowingObjectType followingObjectType, params int[] objectIds);
}
