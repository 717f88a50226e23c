/*
 * Exercises the data dictionary over seed A through HTTP, mostly as the default client, with the
 * user of licence id 2 for permission checks. Several tests first write straight to the repository
 * through a new context and then read the result back through the API. Since the class fixture is
 * shared by all tests in the class, these writes persist: the title, description, custom field and
 * credentials of the shop tables stay changed for the tests that run after. One test adds a new
 * user, role and permission, and then asks the fixture to recalculate permissions before it makes
 * the request that depends on them.
 */
using System.Net;
using System.Text.Json.Nodes;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static Brivitro.Api.Tests.ApiFixture;

namespace Brivitro.Api.Tests;

/// <summary>
/// The data dictionary's jobs through the API over seed A: databases, tables and views, procedures and functions,
/// metadata and lookups, as alice (Admin on the repository) or bob (viewer of database 1) asks for them.
/// </summary>
public class DatabaseObjectsTests(SeedA api) : IClassFixture<SeedA>
{
    [Fact]
    public async Task Database_DetailPageGridCountAndRelationships()
    {
        // Client() with no arguments gives the default caller, who is Admin on the repository.
        var alice = api.Client();
        var detail = await Get(alice, "/api/Databases/1");
        Assert.Equal("Shop DB", (string)detail["title"]);
        Assert.Equal("db1.local", (string)detail["host"]);
        Assert.Equal("PostgreSQL", (string)detail["dbms"]["displayName"]);
        var page = await Get(alice, "/api/Databases/1/page");
        Assert.Equal("<p>Online shop orders</p>", (string)page["description"]["formatted"]);
        // No one has voted on the database yet, so the rating shows zero votes.
        Assert.Equal(0, (int)page["rating"]["votes"]);

        // The grid counts the databases (not the glossary) that the caller may view.
        Assert.Equal(2, (int)await Get(alice, "/api/Databases/dataGrid/count"));
        // The second client, for licence id 2, may view only one of the two databases.
        Assert.Equal(1, (int)await Get(api.Client("bob", 2), "/api/Databases/dataGrid/count"));

        // Single() throws unless the database has exactly one relationship.
        var relationship = (await Get(alice, "/api/Databases/1/relationships"))["objects"].AsArray().Single();
        Assert.Equal("fk_orders_customers", (string)relationship["name"]);
        // The tuple puts each side's table id next to its cardinality: the many side is table 2
        // and the one side is table 1.
        Assert.Equal((2, "MANY", 1, "ONE"), ((int)relationship["foreignDatabaseObjectId"], (string)relationship["foreignKeyCardinality"],
            (int)relationship["primaryDatabaseObjectId"], (string)relationship["primaryKeyCardinality"]));
    }

    [Fact]
    public async Task Table_OverviewDescriptionColumnsKeysAndTriggers()
    {
        var alice = api.Client();
        var overview = await Get(alice, "/api/TablesEntity/table/2/overview");
        // The display name is schema.name, followed by the title in parentheses.
        Assert.Equal("public.orders (Orders)", (string)overview["displayName"]);
        Assert.Equal("Shop DB", (string)overview["simpleDatabase"]["title"]);
        // This reads the first element of the first custom field value on the overview.
        Assert.Equal("Sales team", (string)overview["customFields"][0]["value"][0]);
        // Contains is used because the table may be linked to other containers too.
        Assert.Contains("Orders area (Sales)", overview["linkedContainers"]["dataObjects"].AsArray().Select(x => (string)x["displayName"]));

        Assert.Equal("<p>Placed orders</p>", (string)(await Get(alice, "/api/TablesEntity/table/2/description"))["formatted"]);

        var columns = (await Get(alice, "/api/TablesEntity/2/columns"))["objects"].AsArray();
        // Columns come back in this order, so index 2 is amount.
        Assert.Equal(new[] { "order_id", "customer_id", "amount" }, columns.Select(x => (string)x["name"]));
        Assert.Equal("numeric(10,2)", (string)columns[2]["datatype"]);

        // The filters query selects the keys of table 1. They are sorted by name so that the pairs
        // compare in a fixed order.
        var keys = (await Get(alice, "/api/TablesEntity/keys?filters=tableId==1"))["objects"].AsArray();
        Assert.Equal(new[] { ("pk_customers", true), ("uq_customers_email", false) },
            keys.Select(x => ((string)x["name"], (bool)x["isPrimaryKey"])).OrderBy(x => x.Item1));

        // Table 2 must have exactly one trigger, and its timing reads as a single text.
        var trigger = (await Get(alice, "/api/TablesEntity/triggers?filters=tableId==2"))["objects"].AsArray().Single();
        Assert.Equal("trg_orders_audit", (string)trigger["name"]);
        Assert.Equal("After Insert, Update", (string)trigger["when"]);
    }

    [Fact]
    public async Task View_OverviewAndScript()
    {
        var alice = api.Client();
        var overview = await Get(alice, "/api/TablesEntity/view/3/overview");
        Assert.Equal("public.big_orders (Big orders)", (string)overview["displayName"]);
        // Views go through the same TablesEntity routes as tables and are told apart by the class
        // value.
        Assert.Equal("VIEW", (string)overview["class"]["value"]);
        // The script route returns the view's SQL text as it is stored.
        Assert.Equal("SELECT * FROM orders WHERE amount > 100", (string)(await Get(alice, "/api/TablesEntity/view/3/script"))["script"]);
    }

    [Fact]
    public async Task Table_TitleAndDescriptionWrites_AreReadBack()
    {
        // These writes change table 1 for the rest of the class, so its title becomes Clients and
        // its description Buyers.
        var alice = api.Client();
        // A write finds the table by its object class as stored (TABLE).
        var title = await alice.PostAsync("/api/TablesEntity/TABLE/1/put-title", new FormUrlEncodedContent(new Dictionary<string, string> { ["title"] = "Clients" }));
        // A successful title write answers with the new title as the response body.
        Assert.Equal("Clients", await title.Content.ReadAsStringAsync());
        var description = await alice.PostAsync("/api/TablesEntity/TABLE/1/put-description", new FormUrlEncodedContent(new Dictionary<string, string> { ["description"] = "<p>Buyers</p>" }));
        Assert.Equal(HttpStatusCode.OK, description.StatusCode);

        var overview = await Get(alice, "/api/TablesEntity/table/1/overview");
        // The display name now carries the new title, which shows that the write was saved.
        Assert.Equal("public.customers (Clients)", (string)overview["displayName"]);
        // The plain description comes from the HTML that was written: "<p>Buyers</p>" becomes
        // "Buyers".
        Assert.Equal("Buyers", (string)overview["description"]["plain"]);
        // Only the end of the formatted text is checked, so anything wrapped around it does not
        // matter.
        Assert.Contains("Buyers</p>", (string)(await Get(alice, "/api/TablesEntity/table/1/description"))["formatted"]);
    }

    [Fact]
    public async Task Table_CustomFieldWrite_IsReadBack()
    {
        var alice = api.Client();
        // The field is chosen by object class and field name, sent as form data together with the
        // new value.
        var update = await alice.PostAsync("/api/TablesEntity/1/put-custom-field", new FormUrlEncodedContent(new Dictionary<string, string> { ["objectClass"] = "TABLE", ["fieldName"] = "field1", ["value"] = "Support team" }));
        Assert.Equal(HttpStatusCode.OK, update.StatusCode);
        // The new value comes back as the first value of the first custom field on the overview.
        Assert.Equal("Support team", (string)(await Get(alice, "/api/TablesEntity/table/1/overview"))["customFields"][0]["value"][0]);
    }

    [Fact]
    public async Task Procedure_OverviewParametersAndScript()
    {
        var alice = api.Client();
        var overview = await Get(alice, "/api/ProceduresEntity/procedure/1/overview");
        // Procedures use the same display form as tables: schema.name, then the title in
        // parentheses.
        Assert.Equal("public.place_order (Place order)", (string)overview["displayName"]);
        Assert.Equal("Creates an order", (string)overview["description"]["plain"]);

        var parameters = (await Get(alice, "/api/ProceduresEntity/parameters?filters=procedureId==1"))["objects"].AsArray();
        // Parameters are compared in order, each as its name, data type and mode.
        Assert.Equal(new[] { ("p_customer", "int", "IN"), ("p_amount", "numeric", "IN") },
            parameters.Select(x => ((string)x["name"], (string)x["datatype"], (string)x["parameterMode"])));

        // The function with id 2 is served by the procedures controller under the function route.
        Assert.Equal("CREATE FUNCTION order_total() ...", (string)(await Get(alice, "/api/ProceduresEntity/function/2/script"))["script"]);
    }

    [Fact]
    public async Task Metadata_OfATable()
    {
        var metadata = await Get(api.Client(), "/api/Metadata?id=2&objectClass=TABLE");
        Assert.Equal("DBMS", (string)metadata["source"]);
        // Only the presence of an import date is checked, not its value.
        Assert.NotNull(metadata["importDate"]);
        // Metadata for a column comes from the same route, with a different object class.
        Assert.Equal("DBMS", (string)(await Get(api.Client(), "/api/Metadata?id=1&objectClass=COLUMN"))["source"]);
    }

    [Fact]
    public async Task Lookup_DefinitionsDetailsAndValues()
    {
        int id;
        using (var context = api.Database.NewContext())
        {
            var lookup = new Lookups { DatabaseId = 1, WorkflowStatusId = 2, Name = "order_status", Title = "Order status", Description = "<p>States of an order</p>", DescriptionPlain = "States of an order", CreationDate = DateTime.Now, LastModificationDate = DateTime.Now };
            context.Lookups.Add(lookup);
            // The lookup is saved first so that the database assigns LookupId, which the values
            // below need to refer to it.
            context.SaveChanges();
            id = lookup.LookupId;
            context.LookupsValues.AddRange(
                new LookupsValues { LookupId = id, Value = "N", Title = "New", Status = "A", CreationDate = DateTime.Now, LastModificationDate = DateTime.Now },
                new LookupsValues { LookupId = id, Value = "S", Title = "Shipped", Status = "A", CreationDate = DateTime.Now, LastModificationDate = DateTime.Now });
            context.SaveChanges();
        }
        var alice = api.Client();

        // Filtering on database 1 must leave exactly the lookup just added.
        var definition = (await Get(alice, "/api/Lookups/definitions?filters=databaseId==1"))["objects"].AsArray().Single();
        Assert.Equal("order_status (Order status)", (string)definition["displayName"]);
        // The default caller is Admin, so the lookup is reported as editable.
        Assert.True((bool)definition["permissions"]["hasDocumentationEdit"]);

        var details = await Get(alice, $"/api/Lookups/details/{id}");
        Assert.Equal("Shop DB", (string)details["database"]["title"]);
        Assert.Equal("<p>States of an order</p>", (string)details["description"]["formatted"]);

        // The value grid is filtered on the generated id, so it finds only this lookup's values.
        var values = (await Get(alice, $"/api/LookupValues/lookup-values-grid?filters=lookupId=={id}"))["objects"].AsArray();
        // The values come back in the order they were inserted, as pairs of value and title.
        Assert.Equal(new[] { ("N", "New"), ("S", "Shipped") }, values.Select(x => ((string)x["valueName"], (string)x["title"])));
    }

    // Bob may view database 1 but holds no source connection view right on it.
    [Fact]
    public async Task Viewer_GetsNoConnectionCredentialsOfADatabase()
    {
        using (var context = api.Database.NewContext())
        {
            var shop = context.Databases.Single(x => x.DatabaseId == 1);
            (shop.User, shop.Password) = ("shop_reader", "secret");
            context.SaveChanges();
        }
        // The Admin caller is given the stored username.
        Assert.Equal("shop_reader", (string)(await Get(api.Client(), "/api/Databases/1"))["username"]);
        var detail = await Get(api.Client("bob", 2), "/api/Databases/1");
        Assert.Equal("Shop DB", (string)detail["title"]);
        // Nodes that are missing or null cast to a null string. The viewer still gets the title
        // but no host, username or password.
        Assert.Equal((null, null, null), ((string)detail["host"], (string)detail["username"], (string)detail["password"]));
    }

    // Carol may view every database and its source connection, but edit none.
    [Fact]
    public async Task SourceConnectionViewer_GetsTheConnectionOfADatabase()
    {
        int carol;
        using (var context = api.Database.NewContext())
        {
            var user = new Licenses { Login = "carol", Name = "Carol", Source = "REPOSITORY", Guid = Guid.NewGuid(), CreationDate = DateTime.Now, LastModificationDate = DateTime.Now };
            var role = new Roles { Name = "Connection viewer", Description = "views sources" };
            foreach (var action in new[] { "WEB_ACCESS", "DOCUMENTATION_VIEW", "SOURCE_CONNECTION_VIEW" })
                role.RoleActions.Add(new RoleActions { ActionCode = action });
            context.AddRange(user, role);
            // The user and role are saved first, because the permission row below needs their
            // generated ids.
            context.SaveChanges();
            // Granting the role on REPOSITORY covers every database rather than a single one.
            context.Permissions.Add(new Permissions { ObjectType = "REPOSITORY", UserId = user.LicenseId, RoleId = role.RoleId, UserType = "USER", CreationDate = DateTime.Now, LastModificationDate = DateTime.Now });
            context.SaveChanges();
            carol = user.LicenseId;
        }
        // The recalculation runs after the permission is saved, so it takes in the new user's
        // role.
        await api.Send(services => services.GetRequiredService<IPermissionRecalculationService>().RecalculateAll());

        var detail = await Get(api.Client("carol", carol), "/api/Databases/1");
        // Host and port are both returned, and the port is cast to a nullable int for the tuple
        // comparison.
        Assert.Equal(("db1.local", (int?)5432), ((string)detail["host"], (int?)detail["port"]));
    }

    // Bob may view database 1 only.
    [Fact]
    public async Task Viewer_MayNotListTheObjectsOfADatabaseHeMayNotView()
    {
        var bob = api.Client("bob", 2);
        // Database 1 is viewable by the second client, so its object list is served.
        Assert.Equal(HttpStatusCode.OK, (await bob.GetAsync("/api/Databases/1/objects-with-database")).StatusCode);
        // The second client may not view database 2, so its object list is refused with 403 rather
        // than returned empty.
        Assert.Equal(HttpStatusCode.Forbidden, (await bob.GetAsync("/api/Databases/2/objects-with-database")).StatusCode);
    }

    [Theory]
    [InlineData("/api/Areas/1/users-with-permissions")]
    [InlineData("/api/Domains/1/users-with-permissions")]
    public async Task Viewer_MayNotSeeWhoHasRightsOnAnAreaOrDomainHeMayNotView(string url)
    {
        // The Admin caller may see who holds rights on area 1 and domain 1.
        Assert.Equal(HttpStatusCode.OK, (await api.Client().GetAsync(url)).StatusCode);
        // The same route is refused to the second client.
        Assert.Equal(HttpStatusCode.Forbidden, (await api.Client("bob", 2).GetAsync(url)).StatusCode);
    }

    [Fact]
    public async Task Viewer_MayNotRenameATable()
    {
        var renamed = await api.Client("bob", 2).PostAsync("/api/TablesEntity/TABLE/4/put-name", new FormUrlEncodedContent(new Dictionary<string, string> { ["name"] = "staff" }));
        // The rename is refused with 403.
        Assert.Equal(HttpStatusCode.Forbidden, renamed.StatusCode);
        using var context = api.Database.NewContext();
        // A fresh context reads the stored name to confirm that the refused write left it
        // unchanged.
        Assert.Equal("employees", context.Tables.Single(x => x.TableId == 4).Name);
    }

    [Fact]
    public async Task Triggers_AreFilteredByNameAndDescriptionUnderEitherKey()
    {
        var alice = api.Client();
        // The name filter matches under either name key, and the description filter under either
        // description key. The == form is matched against the trigger name and the @= form against
        // its description text.
        foreach (string filter in new[] { "name==trg_orders_audit", "displayName==trg_orders_audit", "description@=Audits", "descriptionPlain@=Audits" })
            Assert.Single((await Get(alice, "/api/TablesEntity/triggers?filters=" + filter))["objects"].AsArray());
        // Values that no trigger has give empty results under all four keys.
        foreach (string filter in new[] { "name==none", "displayName==none", "description@=none", "descriptionPlain@=none" })
            Assert.Empty((await Get(alice, "/api/TablesEntity/triggers?filters=" + filter))["objects"].AsArray());
    }
}
