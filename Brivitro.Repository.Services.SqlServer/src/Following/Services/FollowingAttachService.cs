using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Following.Services;

/// <summary>
/// Makes the current user a follower of an object: one Following row per user, object id and
/// object type string. AddFollower only stages the row (the caller's SaveChanges writes it);
/// SaveFollower stages and saves.
/// </summary>
public class FollowingAttachService : BaseService, IFollowingAttachService
{
    protected readonly ICurrentUserService currentUserService;

    public FollowingAttachService(RepositoryDbContext repositoryDbContext, ICurrentUserService currentUserService)
        : base(repositoryDbContext)
    {
        this.currentUserService = currentUserService;
    }

    public async Task SaveFollower(FollowingObjectTypeEnum.FollowingObjectType objectType, int objectId)
    {
        await AddFollower(objectType, objectId);
        await RepositoryContext.SaveChangesAsync();
    }

    /// <summary>
    /// Following the same object twice adds nothing.
    /// </summary>
    public virtual async Task AddFollower(FollowingObjectTypeEnum.FollowingObjectType objectType, int objectId)
    {
        string type = FollowingObjectTypeEnum.TypeToString(objectType);
        int userId = currentUserService.Id;

        bool follows = RepositoryContext.Following.Local.Any(x => x.UserId == userId && x.ObjectId == objectId && x.ObjectType == type)
                       || await FollowsAsync(objectType, objectId);
        if (follows)
        {
            return;
        }

        RepositoryContext.Following.Add(new EntityFrameworkModel.Models.Following
        {
            UserId = userId,
            ObjectId = objectId,
            ObjectType = type
        });
    }

    /// <summary>
    /// Whether the current user follows the object (saved rows only).
    /// </summary>
    protected Task<bool> FollowsAsync(FollowingObjectTypeEnum.FollowingObjectType objectType, int objectId)
    {
        string type = FollowingObjectTypeEnum.TypeToString(objectType);
        int userId = currentUserService.Id;

        return RepositoryContext.Following.AnyAsync(x => x.UserId == userId && x.ObjectId == objectId && x.ObjectType == type);
    }
}
