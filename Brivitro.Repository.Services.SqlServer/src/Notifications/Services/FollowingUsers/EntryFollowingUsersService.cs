/*
 * Finds the users to notify about glossary entries: followers of the entries themselves plus
 * followers of the database that holds the first matching glossary term. The two lists are merged
 * without duplicates.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.SqlServer.Services;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;

public class EntryFollowingUsersService : BaseService, IEntryFollowingUsersService
{
    private readonly IFollowingUsersService followingUsersService;
    
    public EntryFollowingUsersService(
        RepositoryDbContext repositoryDbContext,
        IFollowingUsersService followingUsersService
    ) : base(repositoryDbContext)
    {
        this.followingUsersService = followingUsersService;
    }

    public async Task<IEnumerable<int>> GetUserIds(FollowingObjectType followingObjectType, params int[] objectIds)
    {
        var result = new List<int>();
        var entryFollowers = await followingUsersService.GetUserIds(followingObjectType, objectIds);
        // Only the first term whose TermId is among the ids gives the database. When no term
        // matches, the database lookup still runs, with id 0.
        var databaseId = (await RepositoryContext.GlossaryTerms.FirstOrDefaultAsync(x => objectIds.Contains(x.TermId)))?.DatabaseId ?? 0;
        // Database followers are fetched under the Database type, whatever type the caller passed
        // for the entries.
        var databaseFollowers = await followingUsersService.GetUserIds(FollowingObjectType.Database, databaseId);

        result.AddRange(entryFollowers);
        result.AddRange(databaseFollowers);

        // Distinct removes users who follow both an entry and its database.
        return result.Distinct();
    }
}
