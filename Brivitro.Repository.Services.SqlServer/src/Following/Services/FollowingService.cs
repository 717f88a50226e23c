/*
 * Reads Following rows matched on user id, object id and the type string made by TypeToString, the
 * same conversion the attach service uses when it writes them, so lookups match saved rows.
 * IsFollowing checks the current user; GetFollowers lists every non-deleted follower of one
 * object, ordered by login.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Features.Following.Tools;
using Brivitro.Repository.Services.Features.Users.DTO;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Following.Services;

/// <summary>
/// Reads who follows an object.
/// </summary>
public class FollowingService : BaseService, IFollowingService
{
    private readonly ICurrentUserService currentUserService;

    public FollowingService(RepositoryDbContext repositoryDbContext, ICurrentUserService currentUserService)
        : base(repositoryDbContext)
    {
        this.currentUserService = currentUserService;
    }

    /// <summary>
    /// Whether the current user follows the object.
    /// </summary>
    public Task<bool> IsFollowing(FollowingObjectTypeEnum.FollowingObjectType objectType, int objectId)
    {
        string type = FollowingObjectTypeEnum.TypeToString(objectType);
        int userId = currentUserService.Id;

        // AnyAsync asks the database only, so a row staged but not yet saved does not count here.
        return RepositoryContext.Following
            .AnyAsync(x => x.UserId == userId && x.ObjectId == objectId && x.ObjectType == type);
    }

    /// <summary>
    /// The users following the object, deleted users left out, by login.
    /// </summary>
    public async Task<IEnumerable<FollowerDTO>> GetFollowers(int objectId, FollowingObjectTypeEnum.FollowingObjectType followingObjectType)
    {
        string type = FollowingObjectTypeEnum.TypeToString(followingObjectType);

        // AsNoTracking because the rows are only mapped; Include loads User onto each row before
        // it reaches the mapper.
        var followings = await RepositoryContext.Following
            .AsNoTracking()
            .Include(x => x.User)
            .Where(x => x.ObjectId == objectId && x.ObjectType == type && !x.User.Deleted)
            .OrderBy(x => x.User.Login)
            .ToListAsync();

        // ToList runs the mapping once; an object with no followers gives an empty list.
        return followings.Select(FollowingToFollowDTOMapper.Map).ToList();
    }
}
