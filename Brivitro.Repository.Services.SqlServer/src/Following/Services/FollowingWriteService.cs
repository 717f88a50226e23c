/*
 * Adds and removes the current user's follow records. Attach hands the work to the injected
 * IFollowingAttachService. Detach looks up the Following row for the current user id, object id
 * and object type, deletes it and saves at once.
 */
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Following.Services;

public class FollowingWriteService : BaseService, IFollowingWriteService
{
    private readonly ICurrentUserService currentUserService;
    private readonly IFollowingAttachService followingAttachService;

    public FollowingWriteService(
        RepositoryDbContext repositoryDbContext, IFollowingAttachService followingAttachService, ICurrentUserService currentUserService) : base(repositoryDbContext)
    {
        this.currentUserService = currentUserService;
        this.followingAttachService = followingAttachService;
    }

    public async Task Attach(
        FollowingObjectTypeEnum.FollowingObjectType objectType,
        int objectId
    )
    {
        await followingAttachService.SaveFollower(objectType, objectId);
    }

    public async Task Detach(
        FollowingObjectTypeEnum.FollowingObjectType objectType,
        int objectId
    )
    {
        // The stored object type is a string, so the enum is converted with TypeToString before
        // comparing. If several rows match, only the first one found is removed.
        EntityFrameworkModel.Models.Following follow = await RepositoryContext.Following.FirstOrDefaultAsync(x =>
                x.UserId == currentUserService.Id 
                && x.ObjectId == objectId
                && x.ObjectType.Equals(FollowingObjectTypeEnum.TypeToString(objectType)));

        // A missing subscription raises ObjectNotFoundException naming the user's login rather
        // than being ignored.
        if (follow == null)
            throw new ObjectNotFoundException(
                "User (" + currentUserService.Login + ") does not subscribe to this object.");

        RepositoryContext.Following.Remove(follow);
        // Saving here commits the delete right away, so callers need no further save.
        await RepositoryContext.SaveChangesAsync();
    }
}
