/*
 * Tests of object-level data lineage, dependency lookups and the permission cache after a group
 * update, each run over rows the test seeds itself. Warehouse builds the common setup: a database
 * on server srv with tables staging_orders and orders, a procedure load_orders, and a user with a
 * repository-wide DOCUMENTATION_VIEW grant. It returns their ids for later rows. Each test then
 * adds its own lineage, dependency or relation rows, resolves the service from a
 * RepositoryServices scope built for a user, and checks what comes back.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel;
using Brivitro.Repository.Services.Features.Dependencies;
using Brivitro.Repository.Services.Features.Dependencies.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.ObjectLevel.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.Repository.Services.SqlServer.Tests;

/// <summary>The services that run the embedded scripts of Brivitro.Repository.Services.SqlServer (lineage, dependencies), and the permission cache after a
/// group change, over rows the tests write.</summary>
public sealed class ScriptedServicesTests(RepositoryDatabaseFixture database) : IClassFixture<RepositoryDatabaseFixture>
{
    /// <summary>
    /// One timestamp, taken when the class loads, serves for every seeded date.
    /// </summary>
    private static readonly DateTime Now = DateTime.UtcNow;

    /// <summary>A warehouse database with a table A, a table B and a procedure, and a user who may view the repository.</summary>
    private static async Task<(Databases Db, Tables A, Tables B, Procedures Proc, int UserId)> Warehouse(RepositoryDbContext context, string name)
    {
        // Host srv matches the server named in the inserted dependency rows and in
        // DependencyInformation.
        var db = new Databases { Name = name, Title = name, Host = "srv", Type = "SQLSERVER", CreationDate = Now, LastModificationDate = Now };
        context.Databases.Add(db);
        var user = new Licenses { Login = name + "_viewer", Name = name, Guid = Guid.NewGuid(), CreationDate = Now, LastModificationDate = Now };
        var role = new Roles { Name = name + "_viewer" };
        context.AddRange(user, role);
        // The database, user and role are saved first, because the tables, the procedure and the
        // permission below need their generated ids.
        await context.SaveChangesAsync();
        // Builds an actual table (status A) in schema dbo of this database.
        Tables Table(string n) => new() { DatabaseId = db.DatabaseId, Name = n, Schema = "dbo", ObjectType = "TABLE", Status = "A", CreationDate = Now, LastModificationDate = Now };
        var (a, b) = (Table("staging_orders"), Table("orders"));
        var proc = new Procedures { DatabaseId = db.DatabaseId, Name = "load_orders", Schema = "dbo", ObjectType = "PROCEDURE", Status = "A", CreationDate = Now, LastModificationDate = Now };
        // The permission has ObjectType REPOSITORY and no database id, so it gives the user
        // documentation view on the whole repository, each database included.
        context.AddRange(a, b, proc, new RoleActions { RoleId = role.RoleId, ActionCode = "DOCUMENTATION_VIEW" },
            new Permissions { UserId = user.LicenseId, UserType = "USER", RoleId = role.RoleId, ObjectType = "REPOSITORY", CreationDate = Now, LastModificationDate = Now });
        await context.SaveChangesAsync();
        return (db, a, b, proc, user.LicenseId);
    }

    [Fact]
    public async Task LineageOfAProcessReachesItsOutputDownstreamAndItsInputUpstream()
    {
        await using var context = database.NewContext();
        var (_, a, b, proc, userId) = await Warehouse(context, "lineage");
        // The procedure is this process's processor. The flows below make the process read table A
        // (IN) and write table B (OUT).
        var process = new DataProcesses { ProcessorId = proc.ProcedureId, ProcessorType = "PROCEDURE", Name = "load", Status = "A", CreationDate = Now, LastModificationDate = Now };
        context.DataProcesses.Add(process);
        await context.SaveChangesAsync();
        context.DataFlows.AddRange(new DataFlows { ProcessId = process.ProcessId, ObjectId = a.TableId, ObjectType = "TABLE", Direction = "IN", Status = "A" },
            new DataFlows { ProcessId = process.ProcessId, ObjectId = b.TableId, ObjectType = "TABLE", Direction = "OUT", Status = "A" });
        await context.SaveChangesAsync();

        await using var services = RepositoryServices.For(database.ConnectionString, userId);
        using var scope = services.CreateScope();
        var lineage = scope.ServiceProvider.GetRequiredService<DataLineageLazyDataService>();
        List<DataLineageDiagramDataResult> downstream = [], upstream = [];
        // Depth 1 walks one step from each table, with nothing ignored: the right side goes
        // downstream from A and the left side goes upstream from B.
        await lineage.GetDataFlowDataByObjectRecursiveRightSide(a.TableId, "TABLE", downstream, new List<NodeToIgnore>(), depth: 1);
        await lineage.GetDataFlowDataByObjectRecursiveLeftSide(b.TableId, "TABLE", upstream, new List<NodeToIgnore>(), depth: 1);

        // Downstream of A, the results are expected to hold both output table B and the procedure
        // as a PROCESSOR node.
        Assert.Contains(downstream, r => r.ObjectId == b.TableId && r.Direction == "OUT" && r.Name == "orders");
        Assert.Contains(downstream, r => r.ObjectId == proc.ProcedureId && r.Type == "PROCESSOR");
        // Upstream of B, the results are expected to hold input table A with direction IN.
        Assert.Contains(upstream, r => r.ObjectId == a.TableId && r.Direction == "IN" && r.Name == "staging_orders");
    }

    [Fact]
    public async Task DependenciesOfAProcedureAreTheObjectsItUsesMatchedToTheirDocumentation()
    {
        await using var context = database.NewContext();
        var (db, _, b, proc, userId) = await Warehouse(context, "deps");
        // The dependency row names both objects by server, database, schema, name and type rather
        // than by id. The interpolated values are sent as SQL parameters.
        await context.Database.ExecuteSqlInterpolatedAsync($@"INSERT INTO dbo.dependencies (referencing_server, referencing_database, referencing_schema, referencing_name, referencing_type,
            referenced_server, referenced_database, referenced_schema, referenced_name, referenced_type, source, status)
            VALUES ({"srv"}, {db.Name}, {"dbo"}, {proc.Name}, {"PROCEDURE"}, {"srv"}, {db.Name}, {"dbo"}, {b.Name}, {"TABLE"}, {"DBMS"}, {"A"})");

        await using var services = RepositoryServices.For(database.ConnectionString, userId);
        using var scope = services.CreateScope();
        // Names the procedure exactly as the inserted row's referencing side does, and also passes
        // its ids.
        var info = new DependencyInformation { Server = "srv", Database = db.Name, Schema = "dbo", Name = proc.Name, ObjectType = "PROCEDURE", DatabaseId = db.DatabaseId, ObjectId = proc.ProcedureId };
        var uses = await scope.ServiceProvider.GetRequiredService<IDependenciesService>().GetUsesDependencies(db.DatabaseId, info);

        var used = Assert.Single(uses);
        // The one used object, named only in the dependency row, is expected to come back with the
        // orders table's id and no children.
        Assert.Equal(("orders", b.TableId, false), (used.Name, used.Id, used.HasChildren));
    }

    [Fact]
    public async Task TablesReferencingATableAreOnlyThoseTheUserMayView()
    {
        await using var context = database.NewContext();
        var (shop, _, orders, _, _) = await Warehouse(context, "referenced");
        // A second warehouse provides a database on which the viewer created below gets no
        // permission.
        var (hidden, _, _, _, _) = await Warehouse(context, "referencing_hidden");
        // The user may view the shop database only.
        var viewer = new Licenses { Login = "shop_viewer", Name = "shop_viewer", Guid = Guid.NewGuid(), CreationDate = Now, LastModificationDate = Now };
        var role = new Roles { Name = "shop_viewer" };
        role.RoleActions.Add(new RoleActions { ActionCode = "DOCUMENTATION_VIEW" });
        Tables Table(Databases db, string n) => new() { DatabaseId = db.DatabaseId, Name = n, Schema = "dbo", ObjectType = "TABLE", Status = "A", CreationDate = Now, LastModificationDate = Now };
        var (lines, audit) = (Table(shop, "order_lines"), Table(hidden, "order_audit"));
        context.AddRange(viewer, role, lines, audit);
        await context.SaveChangesAsync();
        // The viewer's only permission is documentation view on the shop database.
        context.Permissions.Add(new Permissions { UserId = viewer.LicenseId, UserType = "USER", ObjectType = "DATABASE", DatabaseId = shop.DatabaseId, RoleId = role.RoleId, CreationDate = Now, LastModificationDate = Now });
        // Both relations have orders as the primary-key table. The foreign-key side is order_lines
        // in the shop database and order_audit in the hidden one.
        TablesRelations Relation(Tables fk) => new() { PkTableId = orders.TableId, FkTableId = fk.TableId, Name = "fk_" + fk.Name, FkType = "MANY", PkType = "ONE", Status = "A", Source = "DBMS", CreationDate = Now, LastModificationDate = Now };
        context.TablesRelations.AddRange(Relation(lines), Relation(audit));
        await context.SaveChangesAsync();

        await using var services = RepositoryServices.For(database.ConnectionString, viewer.LicenseId);
        using var scope = services.CreateScope();
        var info = new DependencyInformation { Server = "srv", Database = shop.Name, Schema = "dbo", Name = orders.Name, ObjectType = "TABLE", DatabaseId = shop.DatabaseId, ObjectId = orders.TableId };
        // Only Relationships joins are requested. Both relations refer to orders, so the viewer's
        // missing rights on the hidden database are what should drop order_audit.
        var usedBy = await scope.ServiceProvider.GetRequiredService<IDependenciesService>().GetUsedByDependencies(shop.DatabaseId, info, [DependencyJoinsEnum.DependencyJoins.Relationships]);

        Assert.Equal(new int?[] { lines.TableId }, usedBy.Select(d => d.Id));
    }

    [Fact]
    public async Task ARelationAmongTheDependenciesOfATableCarriesItsCardinalities()
    {
        await using var context = database.NewContext();
        // Warehouse returns staging_orders before orders, so here staging_orders is named lines
        // and becomes the foreign-key side of the relation.
        var (db, lines, orders, _, userId) = await Warehouse(context, "relation_cardinality");
        context.TablesRelations.Add(new TablesRelations { PkTableId = orders.TableId, FkTableId = lines.TableId, Name = "fk_lines", FkType = "MANY", PkType = "ONE", Status = "A", Source = "DBMS", CreationDate = Now, LastModificationDate = Now });
        await context.SaveChangesAsync();

        await using var services = RepositoryServices.For(database.ConnectionString, userId);
        using var scope = services.CreateScope();
        var info = new DependencyInformation { Server = "srv", Database = db.Name, Schema = "dbo", Name = lines.Name, ObjectType = "TABLE", DatabaseId = db.DatabaseId, ObjectId = lines.TableId };
        var uses = await scope.ServiceProvider.GetRequiredService<IDependenciesService>().GetUsesDependencies(db.DatabaseId, info, [DependencyJoinsEnum.DependencyJoins.Relationships]);

        var relation = Assert.Single(uses);
        // The single dependency is a RELATION. Its details are expected to carry the seeded PkType
        // ONE and FkType MANY, with object class TABLE.
        Assert.Equal(("RELATION", "ONE", "MANY", "TABLE"), (relation.Class, relation.DependencyTypeDetails?.PkCardinality, relation.DependencyTypeDetails?.FkCardinality, relation.DependencyTypeDetails?.ObjectClass));
    }

    [Fact]
    public async Task UserAddedToAGroupGainsTheDocumentationViewOfItsTablesInThePermissionCache()
    {
        int userId, groupId, databaseId, tableId;
        await using (var context = database.NewContext())
        {
            var db = new Databases { Name = "grouped", Title = "grouped", Type = "SQLSERVER", CreationDate = Now, LastModificationDate = Now };
            var user = new Licenses { Login = "member", Name = "member", Guid = Guid.NewGuid(), CreationDate = Now, LastModificationDate = Now };
            var group = new UserGroups { Name = "readers", CreationDate = Now, LastModificationDate = Now };
            var role = new Roles { Name = "reader" };
            // The reader role holds DOCUMENTATION_VIEW only, which is why the cached edit flag is
            // expected to be 0.
            role.RoleActions.Add(new RoleActions { ActionCode = "DOCUMENTATION_VIEW" });
            // The repository keeps an administrator, which a membership change may not take away.
            var admin = new Licenses { Login = "admin", Name = "admin", Guid = Guid.NewGuid(), CreationDate = Now, LastModificationDate = Now };
            var adminRole = new Roles { Name = "admin" };
            adminRole.RoleActions.Add(new RoleActions { ActionCode = "ADMIN" });
            context.AddRange(db, user, group, role, admin, adminRole);
            await context.SaveChangesAsync();
            // The admin user holds the ADMIN role over the whole repository.
            context.Permissions.Add(new Permissions { UserId = admin.LicenseId, UserType = "USER", ObjectType = "REPOSITORY", RoleId = adminRole.RoleId, CreationDate = Now, LastModificationDate = Now });
            var table = new Tables { DatabaseId = db.DatabaseId, Name = "invoices", Schema = "dbo", ObjectType = "TABLE", Status = "A", CreationDate = Now, LastModificationDate = Now };
            // The reader role on the database goes to the group, not to the user. The user only
            // gains it by becoming a member through Update.
            context.AddRange(table, new Permissions { UserGroupId = group.UserGroupId, UserType = "GROUP", ObjectType = "DATABASE", DatabaseId = db.DatabaseId, RoleId = role.RoleId, CreationDate = Now, LastModificationDate = Now });
            await context.SaveChangesAsync();
            (userId, groupId, databaseId, tableId) = (user.LicenseId, group.UserGroupId, db.DatabaseId, table.TableId);
        }

        await using var services = RepositoryServices.For(database.ConnectionString, userId);
        using (var scope = services.CreateScope())
        {
            // Update gets the user's id and a list holding only the readers group.
            await scope.ServiceProvider.GetRequiredService<IUsersGroupWriteService>().Update(userId, [groupId]);
        }

        await using var check = database.NewContext();
        var cached = await check.CachePermissionsDatabasesFull.AsNoTracking().SingleAsync(c => c.UserId == userId);
        // SingleAsync requires exactly one cached database row for the user, and expects it to
        // have view 1 and edit 0.
        Assert.Equal((databaseId, 1, 0), (cached.ObjectId, cached.DocumentationView, cached.DocumentationEdit));
        // The table-level permission view is expected to list invoices with view set for the user,
        // so the group's database grant reaches the tables of that database.
        Assert.Contains(tableId, await check.PermissionsTablesFullV.Where(p => p.UserId == userId && p.DocumentationView == 1).Select(p => p.ObjectId).ToListAsync());
    }
}
