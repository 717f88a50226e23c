using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Following.Services;

/// <summary>
/// Follows a key (unique constraint). A user who follows the key's table hears of the key already
/// and gets no row of its own for it.
/// </summary>
public class ConstraintFollowingAttachService : FollowingAttachService, IConstraintFollowingAttachService
{
    public ConstraintFollowingAttachService(RepositoryDbContext repositoryDbContext, ICurrentUserService currentUserService)
        : base(repositoryDbContext, currentUserService)
    {
    }

    public override async Task AddFollower(FollowingObjectTypeEnum.FollowingObjectType objectType, int objectId)
    {
        var table = await RepositoryContext.UniqueConstraints
            .Where(x => x.UniqueConstraintId == objectId)
            .Select(x => new { x.TableId, x.Table.ObjectType })
            .FirstOrDefaultAsync();

        if (table != null && await FollowsAsync(FollowingObjectTypeEnum.StringToType(table.ObjectType), table.TableId))
        {
            return;
        }

        await base.AddFollower(objectType, objectId);
    }
}
