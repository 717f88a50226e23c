/*
 * Gathers the users to notify about reports. It merges users who follow the given reports with
 * users who follow the database holding one of those reports. Each user id appears once in the
 * result.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;

public class
    ReportFollowingUsersService : BaseService, IReportFollowingUsersService, INotificationUsersService
{
    private readonly IFollowingUsersService followingUsersService;

    public ReportFollowingUsersService(RepositoryDbContext repositoryDbContext,
        IFollowingUsersService followingUsersService) : base(repositoryDbContext)
    {
        this.followingUsersService = followingUsersService;
    }

    public async Task<IEnumerable<int>> GetUserIds(FollowingObjectTypeEnum.FollowingObjectType followingObjectType,
        params int[] objectIds)
    {
        List<int> result = new List<int>();
        var reportFollowers = await followingUsersService.GetUserIds(followingObjectType, objectIds);
        // Only the database of the first report found among objectIds is consulted. When no report
        // is found, for example when objectIds is empty, it falls back to id 0.
        var databaseId = (await RepositoryContext.Reports.FirstOrDefaultAsync(x => objectIds.Contains(x.ReportId)))
            ?.DatabaseId ?? 0;
        var databaseFollowers =
            await followingUsersService.GetUserIds(FollowingObjectTypeEnum.FollowingObjectType.Database,
                databaseId);
        result.AddRange(reportFollowers);
        result.AddRange(databaseFollowers);
        // Duplicates across the two follower lists are removed. For example, {7,8} and {8,9}
        // become {7,8,9}.
        return result.Distinct();
    }
}
