/*
 * Tests that run against the shared fixture database, and tests of a factory and a permission tool
 * that need no database at all. The database tests first seed rows through a fresh context and
 * save them, so that generated ids exist. They then act through a scope of RepositoryServices
 * built for the seeded user, and they read results back through another fresh context, so that no
 * entity still tracked from seeding stands in for what was stored.
 */
using System.Reflection;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabasesShared.DTO;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.DTO;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.DatabasesShared.Tools;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Factories;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.Repository.Services.SqlServer.Tests;

/// <summary>Group membership and the permission cache, the permission checker of feedback on a lookup, and who follows a
/// lookup.</summary>
public sealed class FollowersAndPermissionsTests(RepositoryDatabaseFixture database) : IClassFixture<RepositoryDatabaseFixture>
{
    /// <summary>
    /// One timestamp, taken when the class loads, fills every creation and modification date that
    /// these tests seed.
    /// </summary>
    private static readonly DateTime Now = DateTime.UtcNow;

    [Fact]
    public async Task UserAddedToAGroupOnItsOwnGainsTheDocumentationViewOfItsDatabaseInThePermissionCache()
    {
        int userId, groupId, databaseId;
        await using (var context = database.NewContext())
        {
            // The database, user, group and role are saved before the permission row, because that
            // row needs their generated ids.
            var db = new Databases { Name = "joined", Title = "joined", Type = "SQLSERVER", CreationDate = Now, LastModificationDate = Now };
            var user = new Licenses { Login = "joiner", Name = "joiner", Guid = Guid.NewGuid(), CreationDate = Now, LastModificationDate = Now };
            var group = new UserGroups { Name = "joined_readers", CreationDate = Now, LastModificationDate = Now };
            var role = new Roles { Name = "joined_reader" };
            role.RoleActions.Add(new RoleActions { ActionCode = "DOCUMENTATION_VIEW" });
            context.AddRange(db, user, group, role);
            await context.SaveChangesAsync();
            // The role grants DOCUMENTATION_VIEW to the group on this one database. The user is
            // not a member yet, so a cache row for the user can only come from the Create call
            // below.
            context.Permissions.Add(new Permissions { UserGroupId = group.UserGroupId, UserType = "GROUP", ObjectType = "DATABASE", DatabaseId = db.DatabaseId, RoleId = role.RoleId, CreationDate = Now, LastModificationDate = Now });
            await context.SaveChangesAsync();
            (userId, groupId, databaseId) = (user.LicenseId, group.UserGroupId, db.DatabaseId);
        }

        // Services act as the seeded user. The write service lives in its own scope, which is
        // disposed before the cache is read.
        await using var services = RepositoryServices.For(database.ConnectionString, userId);
        using (var scope = services.CreateScope())
        {
            await scope.ServiceProvider.GetRequiredService<IUsersGroupWriteService>().Create(new UserGroupInputDTO { UserId = userId, GroupId = groupId });
        }

        await using var check = database.NewContext();
        // SingleAsync also fails the test unless the user has exactly one cached database row.
        var cached = await check.CachePermissionsDatabasesFull.AsNoTracking().SingleAsync(c => c.UserId == userId);
        Assert.Equal((databaseId, 1), (cached.ObjectId, cached.DocumentationView));
    }

    [Fact]
    public async Task FollowersOfALookupAreThoseOfTheLookupAndOfItsDatabaseAndNoneForAMissingLookup()
    {
        await using var context = database.NewContext();
        var db = new Databases { Name = "followed", Title = "followed", Type = "SQLSERVER", CreationDate = Now, LastModificationDate = Now };
        var (dbFollower, lookupFollower) = (new Licenses { Login = "db_follower", Name = "db_follower", Guid = Guid.NewGuid(), CreationDate = Now, LastModificationDate = Now },
            new Licenses { Login = "lookup_follower", Name = "lookup_follower", Guid = Guid.NewGuid(), CreationDate = Now, LastModificationDate = Now });
        context.AddRange(db, dbFollower, lookupFollower);
        await context.SaveChangesAsync();
        var lookup = new Lookups { DatabaseId = db.DatabaseId, Name = "currency", CreationDate = Now, LastModificationDate = Now };
        context.Lookups.Add(lookup);
        await context.SaveChangesAsync();
        // One user follows the database and the other follows the lookup itself. Both object type
        // strings come from the same enum conversion.
        context.Following.AddRange(
            new Following { UserId = dbFollower.LicenseId, ObjectId = db.DatabaseId, ObjectType = FollowingObjectTypeEnum.TypeToString(FollowingObjectTypeEnum.FollowingObjectType.Database) },
            new Following { UserId = lookupFollower.LicenseId, ObjectId = lookup.LookupId, ObjectType = FollowingObjectTypeEnum.TypeToString(FollowingObjectTypeEnum.FollowingObjectType.Lookup) });
        await context.SaveChangesAsync();

        var followers = new LookupFollowingUsersService(context, new FollowingUsersService(context));
        var lookupType = FollowingObjectTypeEnum.FollowingObjectType.Lookup;
        // The expected set is the followers of both the lookup and its database. Order() makes the
        // comparison independent of return order. An id 1000 above the lookup's is expected to
        // match no lookup, so it yields an empty list.
        Assert.Equal(new[] { dbFollower.LicenseId, lookupFollower.LicenseId }, (await followers.GetUserIds(lookupType, lookup.LookupId)).Order());
        Assert.Empty(await followers.GetUserIds(lookupType, lookup.LookupId + 1000));
    }

    [Fact]
    public void FeedbackOnALookupIsCheckedByTheLookupPermissionService()
    {
        // DispatchProxy builds an ILookupsPermissionService whose every call throws, so the test
        // only passes if the factory returns this instance without calling it.
        var lookups = DispatchProxy.Create<ILookupsPermissionService, NoCalls>();
        // Only the lookups argument is set; the test passes only if choosing the lookup service
        // needs none of the null arguments.
        var factory = new FeedbackPermissionServiceFactory(null, null, null, null, null, null, null, lookups, null, null);

        Assert.Same(lookups, factory.GetByLinkedObjectClass(FeedbackObjectType.Lookup));
    }

    [Fact]
    public void GlobalDocumentationViewWithoutSourceConnectionViewKeepsTheDocumentationButNotTheConnectionOfADatabase()
    {
        // There is a single permission row with ObjectId -1 and DocumentationView 1, and no
        // connection-view flag set, which the test name calls a global documentation view.
        var permissions = new[] { new PermissionsObjectFullModel { ObjectId = -1, DocumentationView = 1 } };
        var shop = new BaseDatabaseDTO { Id = 7, Title = "shop", Host = "db.local", Port = 5432, Username = "reader", Password = "secret" };

        DatabasePermissionTools.ClearRestrictedDatabasesData(permissions, new List<BaseDatabaseDTO> { shop });

        // The database is not reduced to view-only. Only its connection details are cleared: Host
        // becomes an empty string, while Port, Username and Password become null.
        Assert.False(shop.IsViewableOnly);
        Assert.Equal((string.Empty, (int?)null, (string)null, (string)null), (shop.Host, shop.Port, shop.Username, shop.Password));
    }

    /// <summary>A permission service whose members are never called here.</summary>
    public class NoCalls : DispatchProxy
    {
        /// <summary>
        /// Throwing with the method's name means any unexpected call fails the test and names the
        /// member that was called.
        /// </summary>
        protected override object Invoke(MethodInfo targetMethod, object[] args) => throw new InvalidOperationException(targetMethod.Name);
    }
}
