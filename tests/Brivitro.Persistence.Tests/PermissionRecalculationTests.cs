/*
 * Seeds roles, databases, licensed users, a group and permissions in the test database, then runs
 * the recalculator from a DI container and reads the materialized cache tables back. The
 * recalculator and cache storage come from their registration extensions. The context is
 * registered per scope from the fixture, and the test itself writes and reads through separate
 * contexts. One test checks a full recalculation and then a partial one after a grant is removed;
 * the other checks the ancestor rows of a three-level area chain.
 */
using Brivitro.MaterializedCacheRecalculator;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.MemoryCache;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.Persistence.Tests;

public class PermissionRecalculationTests : IClassFixture<RepositoryDatabaseFixture>
{
    private readonly RepositoryDatabaseFixture database;

    public PermissionRecalculationTests(RepositoryDatabaseFixture database) => this.database = database;

    /// <summary>
    /// A new collection holding only cache storage, the recalculator and the context. Each test
    /// disposes the provider it builds.
    /// </summary>
    private ServiceProvider Services()
    {
        var services = new ServiceCollection();
        services.AddCacheStorage();
        services.AddMaterializedCacheRecalculator();
        // Each scope gets a new context from the fixture, so the service sees data already saved
        // by the test's own contexts.
        services.AddScoped(_ => database.NewContext());
        return services.BuildServiceProvider();
    }

    [Fact]
    public async Task Permission_cache_follows_a_change_of_permissions()
    {
        int salesId, hrId;
        Permissions directGrant;
        using (var context = database.NewContext())
        {
            var viewer = new Roles { Name = "Viewer" };
            viewer.RoleActions.Add(new RoleActions { ActionCode = "DOCUMENTATION_VIEW" });
            var editor = new Roles { Name = "Editor" };
            editor.RoleActions.Add(new RoleActions { ActionCode = "DOCUMENTATION_VIEW" });
            editor.RoleActions.Add(new RoleActions { ActionCode = "DOCUMENTATION_EDIT" });
            var sales = new Databases { Name = "sales", Title = "Sales" };
            var hr = new Databases { Name = "hr", Title = "HR" };
            var stewards = new UserGroups { Name = "stewards" };
            // The licences give logins for user ids 7 and 8, the UserId values in the permissions
            // below.
            context.AddRange(viewer, editor, sales, hr, stewards, new Licenses { LicenseId = 7, Login = "u7" }, new Licenses { LicenseId = 8, Login = "u8" });
            // Saving here assigns the DatabaseId values that the database-level grant needs.
            await context.SaveChangesAsync();
            salesId = sales.DatabaseId;
            hrId = hr.DatabaseId;

            // User 7: view on the sales database only. User 8: edit on the whole repository, through a group.
            directGrant = new Permissions { UserId = 7, UserType = "USER", ObjectType = "DATABASE", DatabaseId = salesId, Role = viewer };
            context.AddRange(
                directGrant,
                new Permissions { UserGroup = stewards, UserType = "GROUP", ObjectType = "REPOSITORY", Role = editor },
                new UsersUserGroups { UserId = 8, UserGroup = stewards });
            await context.SaveChangesAsync();
        }

        using var services = Services();
        using (var scope = services.CreateScope())
        {
            // A full recalculation is expected to fill both the database table and the repository
            // permission table.
            await scope.ServiceProvider.GetRequiredService<IPermissionRecalculationService>().RecalculateAll();
        }

        using (var context = database.NewContext())
        {
            var rows = await context.CachePermissionsDatabasesFull.AsNoTracking().ToListAsync();
            // User 7 has one row only, for sales: a database-level view grant does not spread to
            // hr.
            Assert.Single(rows, r => r.UserId == 7);
            Assert.Contains(rows, r => r.UserId == 7 && r.ObjectId == salesId && r.DocumentationView == 1 && r.DocumentationEdit == 0);
            // User 8's repository-level edit grant is expected to appear on hr as well.
            Assert.Contains(rows, r => r.UserId == 8 && r.ObjectId == hrId && r.DocumentationEdit == 1);
            var repository = await context.CachePermissionsRepositoryFull.AsNoTracking().ToListAsync();
            Assert.Equal(1, repository.Single(r => r.UserId == 8).DocumentationEdit);
            // A database-level grant is not expected to give user 7 view rights at repository
            // level.
            Assert.Equal(0, repository.Single(r => r.UserId == 7).DocumentationView);

            // The change: user 7 loses the database grant.
            context.Permissions.Remove(await context.Permissions.SingleAsync(p => p.UserId == 7));
            await context.SaveChangesAsync();
        }

        using (var scope = services.CreateScope())
        {
            // Only the DATABASE scope is recalculated. User 7's row is expected to be gone, while
            // user 8 keeps one row for each of the two databases.
            await scope.ServiceProvider.GetRequiredService<IPermissionRecalculationService>().Recalculate("DATABASE");
        }

        using (var context = database.NewContext())
        {
            var rows = await context.CachePermissionsDatabasesFull.AsNoTracking().ToListAsync();
            Assert.DoesNotContain(rows, r => r.UserId == 7);
            Assert.Equal(2, rows.Count(r => r.UserId == 8));
        }
    }

    [Fact]
    public async Task Area_ancestors_hold_every_area_above_and_the_area_itself()
    {
        int rootId, childId, leafId;
        using (var context = database.NewContext())
        {
            // Areas need a domain and a workflow status; one draft status in a new workflow serves
            // all three areas.
            var domain = new Domains { Title = "Finance", Type = "DOMAIN" };
            var draft = new WorkflowStatuses { Name = "Draft", Workflow = new Workflows { Name = "Areas" } };
            var root = new Areas { Title = "root", Domain = domain, WorkflowStatus = draft };
            // ParentArea links make the chain root, then child, then leaf.
            var child = new Areas { Title = "child", Domain = domain, ParentArea = root, WorkflowStatus = draft };
            var leaf = new Areas { Title = "leaf", Domain = domain, ParentArea = child, WorkflowStatus = draft };
            context.AddRange(domain, root, child, leaf);
            await context.SaveChangesAsync();
            (rootId, childId, leafId) = (root.AreaId, child.AreaId, leaf.AreaId);
        }

        using var services = Services();
        using (var scope = services.CreateScope())
        {
            await scope.ServiceProvider.GetRequiredService<IPermissionRecalculationService>().AreaAncestorsRecalculate();
        }

        using (var context = database.NewContext())
        {
            var ancestorsOfLeaf = await context.CacheAreaAncestors.Where(a => a.AreaId == leafId).Select(a => a.AncestorId).ToListAsync();
            // Each area counts as its own ancestor, so the leaf lists root, child and itself. Both
            // sides are sorted because row order is not fixed.
            Assert.Equal(new[] { rootId, childId, leafId }.OrderBy(x => x), ancestorsOfLeaf.OrderBy(x => x));
            // The root has no parent, so it lists only itself.
            Assert.Equal(new[] { rootId }, await context.CacheAreaAncestors.Where(a => a.AreaId == rootId).Select(a => a.AncestorId).ToListAsync());
        }
    }
}
