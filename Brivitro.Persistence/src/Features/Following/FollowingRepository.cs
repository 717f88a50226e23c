/*
 * Removes follow rows for a set of objects of one type with a single bulk delete that runs
 * directly in the database and bypasses the change tracker.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Following;

internal class FollowingRepository : IFollowingRepository
{
    private readonly CustomRepositoryContext customRepositoryContext;

    public FollowingRepository(CustomRepositoryContext customRepositoryContext)
    {
        this.customRepositoryContext = customRepositoryContext;
    }

    public async Task DeleteFollowing(IEnumerable<int> objectIds, FollowingObjectTypeEnum.FollowingObjectType followingObjectType, CancellationToken cancellationToken)
    {
        var typeString = FollowingObjectTypeEnum.TypeToString(followingObjectType);
        // objectIds becomes an IN list; if it is empty, no rows match and nothing is deleted.
        await customRepositoryContext.Following
            .Where(followingRow => followingRow.ObjectType == typeString && objectIds.Contains(followingRow.ObjectId))
            .ExecuteDeleteAsync(cancellationToken);
    }
}
