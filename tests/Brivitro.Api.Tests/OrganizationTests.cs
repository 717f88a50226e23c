/*
 * Drives the organising endpoints of the API over seed A through HTTP clients from the shared
 * SeedA fixture, and checks the JSON answers and status codes. Some tests write through the API
 * and read the stored row back through a fresh context from the fixture's database. Others write a
 * row directly through such a context and then check what the API makes of it. The fixture
 * instance is shared by every test in the class, so a row one test adds is still there for the
 * others.
 */
using System.Net;
using System.Text.Json.Nodes;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Xunit;
using static Brivitro.Api.Tests.ApiFixture;

namespace Brivitro.Api.Tests;

/// <summary>
/// The jobs that organise the repository, through the API over seed A: areas, glossary entry types, groups, system
/// settings and the menus, as alice (Admin on the repository) or bob (viewer of database 1) asks for them.
/// </summary>
public class OrganizationTests(SeedA api) : IClassFixture<SeedA>
{
    [Fact]
    public async Task Area_OverviewImportantAssetsAndLinks()
    {
        var alice = api.Client();
        // The overview route takes the area id after "data/", and its answer nests the area's
        // domain and its formatted description.
        var overview = await Get(alice, "/api/Areas/data/1/overview");
        Assert.Equal("Orders area", (string)overview["title"]);
        Assert.Equal("Sales", (string)overview["domain"]["title"]);
        Assert.Equal("<p>Order handling</p>", (string)overview["description"]["formatted"]);

        // The important assets come grouped by object type. Seed A gives one group holding one
        // object, so Single fails as soon as a second group or a second object appears.
        var important = (await Get(alice, "/api/Areas/1/importantAssets")).AsArray().Single();
        Assert.Equal(1, (int)important["objectTypeProperties"]["count"]);
        var asset = important["objects"].AsArray().Single();
        Assert.Equal("public.orders (Orders)", (string)asset["object"]["displayName"]);
        Assert.Equal("Shop DB", (string)asset["container"]["displayName"]);

        // The type, id and important flag are compared as one tuple, so a mismatch shows all three
        // values together.
        var link = (await Get(alice, "/api/Areas/data/1/links")).AsArray().Single();
        Assert.Equal(("TABLE", 2, true), ((string)link["objectType"], (int)link["objectId"], (bool)link["isImportant"]));
    }

    [Fact]
    public async Task GlossaryEntryTypes_CountTheEntriesOfEachType()
    {
        // The list sits under "objects". The expected sequence is Term with 2 entries, then KPI
        // with 1, so the route's ordering is checked along with the counts.
        var types = (await Get(api.Client(), "/api/GlossaryTermTypes"))["objects"].AsArray();
        Assert.Equal(new[] { ("Term", 2, "Terms"), ("KPI", 1, "KPIs") },
            types.Select(x => ((string)x["title"], (int)x["count"], (string)x["listName"])));
    }

    [Fact]
    public async Task Groups_ListAndCreate()
    {
        var alice = api.Client();
        // The group is created by a form post, and the response body is the new id as plain text,
        // which int.Parse reads.
        var created = await alice.PostAsync("/api/GroupsWrite/create", new FormUrlEncodedContent(new Dictionary<string, string> { ["name"] = "Auditors" }));
        Assert.Equal(HttpStatusCode.OK, created.StatusCode);
        int id = int.Parse(await created.Content.ReadAsStringAsync());

        var groups = (await Get(alice, "/api/Groups")).AsArray();
        // The expected order puts the new group between the two seeded ones, as an alphabetical
        // order would, so the list order is part of the check.
        Assert.Equal(new[] { "Analysts", "Auditors", "Data Stewards" }, groups.Select(x => (string)x["name"]));
        var auditors = groups.Single(x => (int)x["id"] == id);
        // The creator recorded in the group's metadata is the user behind the default client.
        Assert.Equal("alice", (string)auditors["metadata"]["createdBy"]);
    }

    // A permission is given and taken on the object of the route, whatever object the form or the permission names.
    [Theory]
    [InlineData("Domains", "DOMAIN")]
    [InlineData("Areas", "AREA")]
    [InlineData("Databases", "DATABASE")]
    public async Task Permission_IsGivenOnTheObjectOfTheRoute(string controller, string objectType)
    {
        // The form names entity 1, role 2 and database 2, while the route names object 1. The
        // stored row must carry the route's object type and database id 1, not the form's 2.
        var created = await api.Client().PostAsync($"/api/{controller}/1/create-user-permission", new FormUrlEncodedContent(new Dictionary<string, string>
            { ["entityId"] = "1", ["roleId"] = "2", ["objectType"] = objectType, ["databaseId"] = "2" }));
        Assert.Equal(HttpStatusCode.OK, created.StatusCode);
        int id = int.Parse(await created.Content.ReadAsStringAsync());
        // The check reads the stored row through a fresh context rather than through the API.
        using var context = api.Database.NewContext();
        var permission = context.Permissions.Single(x => x.PermissionId == id);
        Assert.Equal((objectType, (int?)1), (permission.ObjectType, permission.DatabaseId));
    }

    [Theory]
    [InlineData("Domains", "DOMAIN")]
    [InlineData("Areas", "AREA")]
    public async Task Permission_IsTakenOnlyThroughTheRouteOfItsObject(string controller, string objectType)
    {
        // The permission is inserted directly on object 2 with the route's object type, bypassing
        // the API. SaveChanges fills PermissionId, which the routes below use.
        var permission = new Permissions { DatabaseId = 2, ObjectType = objectType, UserId = 1, RoleId = 2, UserType = "USER", CreationDate = DateTime.Now, LastModificationDate = DateTime.Now };
        using (var context = api.Database.NewContext())
        {
            context.Permissions.Add(permission);
            context.SaveChanges();
        }
        var alice = api.Client();
        // Deleting through the route of object 1 must answer NotFound, because the permission
        // belongs to object 2. Only the route that names object 2 removes it.
        Assert.Equal(HttpStatusCode.NotFound, (await alice.PostAsync($"/api/{controller}/1/delete-user-permission/{permission.PermissionId}", null)).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await alice.PostAsync($"/api/{controller}/2/delete-user-permission/{permission.PermissionId}", null)).StatusCode);
    }

    [Fact]
    public async Task SystemSettings_SecurityBasicWebTrackingAndPermissionCacheRefresh()
    {
        // This client comes straight from the test server instead of the fixture's Client(), so no
        // user is set on its requests.
        var anonymous = api.Server.CreateClient();
        var security = await Get(anonymous, "/api/system-settings/security");
        Assert.True((bool)security["sql"]["isDefault"]);
        Assert.False((bool)security["google"]["value"]);
        Assert.True((bool)await Get(anonymous, "/api/system-settings/web-tracking"));

        var alice = api.Client();
        var bob = api.Client("bob", 2);
        // The basic settings route answers the admin and is Forbidden to the viewer.
        Assert.True((bool)(await Get(alice, "/api/system-settings/basic"))["allowTracking"]);
        Assert.Equal(HttpStatusCode.Forbidden, (await bob.GetAsync("/api/system-settings/basic")).StatusCode);

        // A permission given in the repository counts once the cache is refreshed, and only an admin may refresh it.
        using (var context = api.Database.NewContext())
        {
            // Database 3 is granted to user 2, the viewer, by writing the row directly, so the API
            // has no part in the change.
            context.Permissions.Add(new Permissions { DatabaseId = 3, ObjectType = "DATABASE", UserId = 2, RoleId = 2, UserType = "USER", CreationDate = DateTime.Now, LastModificationDate = DateTime.Now });
            context.SaveChanges();
        }
        // Before the refresh the viewer is still refused the tooltip of database 3, even though
        // the row is already stored.
        Assert.Equal(HttpStatusCode.Forbidden, (await bob.GetAsync("/api/Tooltips/glossary/3")).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await bob.PostAsync("/api/system-settings/refresh-permissions-cache", null)).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await alice.PostAsync("/api/system-settings/refresh-permissions-cache", null)).StatusCode);
        // After the admin's refresh, the same tooltip route answers the viewer with the database's
        // display name.
        Assert.Equal("Business Glossary", (string)(await Get(bob, "/api/Tooltips/glossary/3"))["displayName"]);
    }

    [Fact]
    public async Task Menus_ShowAnAdminAndAViewerWhatEachMayUse()
    {
        var alice = api.Client();
        var bob = api.Client("bob", 2);
        // Codes reduces a menu answer to its item codes, so the assertions compare enum values in
        // sequence.
        static IEnumerable<int> Codes(JsonNode menu) => menu.AsArray().Select(x => (int)x["itemCode"]);
        var manage = (int)ApplicationMenuItemsEnum.Manage;
        // The admin must see exactly Home, Explore and Manage in that order, while the viewer's
        // menu only has to lack Manage.
        Assert.Equal(new[] { (int)ApplicationMenuItemsEnum.Home, (int)ApplicationMenuItemsEnum.Explore, manage }, Codes(await Get(alice, "/api/Menus/application")));
        Assert.DoesNotContain(manage, Codes(await Get(bob, "/api/Menus/application")));

        static async Task<IEnumerable<string>> Databases(HttpClient client)
        {
            // Unlike the application menu, the data-dictionary menu is fetched with a bodyless
            // POST, and the status is checked before parsing.
            var response = await client.PostAsync("/api/Menus/data-dictionary", null);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JsonNode.Parse(await response.Content.ReadAsStringAsync()).AsArray().Select(x => (string)x["displayName"]);
        }
        // The admin sees both databases in this order, and the viewer sees only Shop DB.
        Assert.Equal(new[] { "HR DB", "Shop DB" }, await Databases(alice));
        Assert.Equal(new[] { "Shop DB" }, await Databases(bob));
    }
}
