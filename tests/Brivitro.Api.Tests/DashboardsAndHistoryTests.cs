/*
 * Reads of seed B through the HTTP API, most as the default client and one as the user with
 * licence id 2, each parsed into JSON nodes by the fixture's Get helper. The fixture instance is
 * shared by every test of the class, so rows a test adds through its database context stay in
 * place for the tests that run after it. The profiling test reads the same route before and after
 * adding a configuration row, which shows that the route reflects the stored repository setting.
 */
using Xunit;
using static Brivitro.Api.Tests.ApiFixture;

namespace Brivitro.Api.Tests;

/// <summary>
/// Reads of the portal over seed B, through the API as alice: dashboards, column profiling, change history,
/// dependencies and the data sets she may view.
/// </summary>
public class DashboardsAndHistoryTests(SeedB api) : IClassFixture<SeedB>
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so each test gets a fresh client from the
    /// shared fixture, built with no user arguments.
    /// </summary>
    private readonly HttpClient client = api.Client();

    [Fact]
    public async Task Dashboards_ListTheUserDashboardsWithTabsAndWidgetsAndTheDataSets()
    {
        // The list leaves out the system dashboard 2, which is reached by its guid.
        var list = (await Get(client, "/api/Dashboards"))["dashboards"].AsArray();
        // Assert.Single fails unless exactly one dashboard is listed, and returns that one for the
        // title check.
        Assert.Equal("Overview", Assert.Single(list)["title"].GetValue<string>());

        var tabs = (await Get(client, "/api/Dashboards/1/tabs"))["tabs"].AsArray();
        // Tab order is part of the check, so index 1 below is the Quality tab; its first widget
        // must be a line chart.
        Assert.Equal(new[] { "Main", "Quality" }, tabs.Select(tab => tab["dashboardTabTitle"].GetValue<string>()));
        Assert.Equal("LINE", tabs[1]["widgets"][0]["visualizationType"].GetValue<string>());
        // Dashboard 2 is missing from the list above, yet its tabs are still served when it is
        // asked for by guid.
        Assert.Equal("Admin stats", (await Get(client, "/api/Dashboards/guid/aaaaaaaa-0000-0000-0000-000000000002/tabs"))["dashboardTitle"].GetValue<string>());

        var dataSets = (await Get(client, "/api/DashboardsDatasets"))["items"].AsArray();
        // Assert.Equal compares the two sequences in order, so the data sets must come back in
        // this order.
        Assert.Equal(new[] { "tables_per_database", "dq_runs" }, dataSets.Select(set => set["name"].GetValue<string>()));
    }

    [Fact]
    public async Task Dashboards_ListIsPagedByTheQuery()
    {
        // With one dashboard listed and pageSize 1, page 1 holds that dashboard, so numbering
        // starts at 1, not 0.
        Assert.Equal("Overview", Assert.Single((await Get(client, "/api/Dashboards?page=1&pageSize=1"))["dashboards"].AsArray())["title"].GetValue<string>());
        // Page 2 would start at the second dashboard, and there is none, so it is empty rather
        // than an error.
        Assert.Empty((await Get(client, "/api/Dashboards?page=2&pageSize=1"))["dashboards"].AsArray());
    }

    [Fact]
    public async Task Profiling_IsEnabledByTheRepositorySettingAndThenServesTheColumnHistory()
    {
        // Without a DATA_PROFILING configuration row, the setting reads as disabled.
        Assert.False((await Get(client, "/api/ProfilingSettings/is-enabled")).GetValue<bool>());
        using (var context = api.Database.NewContext())
        {
            // The row goes straight into the repository through a separate context and is saved
            // before the route is asked again.
            context.Configuration.Add(new Repository.EntityFrameworkModel.Models.Configuration { Key = "DATA_PROFILING", Value = "ENABLED", LastModificationDate = DateTime.Now });
            context.SaveChanges();
        }
        Assert.True((await Get(client, "/api/ProfilingSettings/is-enabled")).GetValue<bool>());

        // Column 1003 has two profiling runs. The simple history gives their distinct counts in
        // the order 90 then 140.
        var simple = (await Get(client, "/api/column-profiling-history/1003/simple"))["objects"].AsArray();
        Assert.Equal(new[] { 90, 140 }, simple.Select(run => run["distinctRowCount"].GetValue<int>()));
        // The null count is checked only on the second run.
        Assert.Equal(2, simple[1]["nullRowCount"].GetValue<int>());
        // The detailed history comes newest first.
        var detailed = (await Get(client, "/api/column-profiling-history/1003/detailed"))["objects"].AsArray();
        Assert.Equal(new[] { 2, 1 }, detailed.Select(run => run["id"].GetValue<int>()));
        // The count route counts the same two runs that the detailed list returns.
        Assert.Equal(2, (await Get(client, "/api/column-profiling-history/1003/detailed/count")).GetValue<int>());
    }

    [Fact]
    public async Task ChangesHistory_ListsTheFieldChangesOfTheObjectAndServesARichValue()
    {
        // The same filter string is sent to both the list route and the count route, so the two
        // are judged on one object field.
        const string query = "objectClass=TABLE&id=101&fieldName=description";
        var changes = (await Get(client, "/api/ChangesHistory?" + query))["objects"].AsArray();
        // Both recorded values of the description are returned, in this order, as plain text.
        Assert.Equal(new[] { "Orders v1", "Customer orders" }, changes.Select(change => change["valuePlain"].GetValue<string>()));
        Assert.Equal(2, (await Get(client, "/api/ChangesHistory/count?" + query)).GetValue<int>());
        // Change 1 holds the older description, so its formatted value is the same text as the
        // first plain entry above.
        Assert.Equal("Orders v1", (await Get(client, "/api/ChangesHistory/value/1"))["formatted"].GetValue<string>());
    }

    [Fact]
    public async Task Dependencies_ResolveWhatAnObjectUsesAndWhatUsesIt()
    {
        // The used object is given by server, database, schema and name together with the root
        // database id. Only one object must resolve.
        var uses = Assert.Single((await Get(client, "/api/Dependencies/uses?rootDatabaseId=2&Server=db1.local&Database=warehouse&Schema=dbo"
            + "&Name=fact_sales&ObjectType=TABLE&ObjectId=201&DatabaseId=2")).AsArray());
        Assert.Equal(101, uses["id"].GetValue<int>());
        // A resolved object is shown as the database title, its name, and its title in
        // parentheses.
        Assert.Equal("Sales DB.orders (Orders)", uses["displayName"].GetValue<string>());

        // The referencing side names server db1.local, where the warehouse is not: it stays unresolved.
        var usedBy = Assert.Single((await Get(client, "/api/Dependencies/used-by?rootDatabaseId=1&Server=db1.local&Database=sales&Schema=public"
            + "&Name=orders&ObjectType=TABLE&ObjectId=101&DatabaseId=1")).AsArray());
        // An unresolved reference keeps only the database and the object name it was given.
        Assert.Equal("warehouse.fact_sales", usedBy["displayName"].GetValue<string>());
        Assert.Equal("UNRESOLVED", usedBy["type"].GetValue<string>());
    }

    [Fact]
    public async Task DataSets_ByDocumentationView_FollowTheUserPermissions()
    {
        var all = (await Get(client, "/api/data-sets/all-by-documentation-view"))["items"].AsArray();
        // Order() sorts the ids, so the check does not depend on the order the API returns them
        // in.
        Assert.Equal(new[] { 101, 102, 201, 202 }, all.Select(set => set["id"].GetValue<int>()).Order());

        // Bob may view database 1 only.
        using var bob = api.Client("bob", 2);
        // The second client logs in as the user with licence id 2. Compared with the list above,
        // it loses the two data sets of the other database.
        var his = (await Get(bob, "/api/data-sets/all-by-documentation-view"))["items"].AsArray();
        Assert.Equal(new[] { 101, 102 }, his.Select(set => set["id"].GetValue<int>()).Order());
    }
}
