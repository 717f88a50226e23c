/*
 * Base lookup that the other following services build on. It returns the user ids from Following
 * rows whose ObjectId is among the given ids and whose ObjectType text equals the given following
 * type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;

public class FollowingUsersService : BaseService, IFollowingUsersService
{
    public FollowingUsersService(RepositoryDbContext repositoryDbContext) : base(repositoryDbContext)
    {
    }

    public async Task<IEnumerable<int>> GetUserIds(FollowingObjectType followingObjectType, params int[] objectIds)
    {
        // ObjectType is compared as text, so the enum is converted with TypeToString. Rows are not
        // deduplicated here: a user following two of the ids appears twice. Only the composite
        // services apply Distinct to the result.
        return await RepositoryContext.Following
            .Where(x => objectIds.Contains(x.ObjectId)
                        && x.ObjectType.Equals(FollowingObjectTypeEnum.TypeToString(followingObjectType))
            )
            .Select(x => x.UserId)
            .ToListAsync();
    }
}
