/*
 * Writes made as alice over seed B are checked by reading them back, either through the matching
 * read endpoint or straight from the database. The tests cover notification groups, AI engines and
 * the data-warehouse refresh. All of them share SeedB's database, so a row one test writes is
 * still there for the tests after it.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// Writes of the portal over seed B, through the API as alice, read back as the program reads them: her
/// notification settings, the AI engines and the data-warehouse refresh.
/// </summary>
public class SettingsAndRefreshTests(SeedB api) : IClassFixture<SeedB>
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so each test gets its own client from the
    /// shared fixture.
    /// </summary>
    private readonly HttpClient client = api.Client();

    [Fact]
    public async Task NotificationsSettings_WrittenGroupsReadBackAsDisabled()
    {
        // Two groups are written: WORKFLOWS as disabled (true) and COMMENTS_DIRECT as enabled
        // (false).
        var saved = await client.PostAsJsonAsync("/api/NotificationsSettingsWrite/user-notifications-settings",
            new[] { new { disabledNotificationGroup = "WORKFLOWS", value = true }, new { disabledNotificationGroup = "COMMENTS_DIRECT", value = false } });
        Assert.Equal(HttpStatusCode.NoContent, saved.StatusCode);

        var settings = JsonNode.Parse(await client.GetStringAsync("/api/NotificationsSettings/user-notifications-settings")).AsArray();
        // Only settings whose value is true count as disabled.
        var disabled = settings.Where(setting => setting["value"].GetValue<bool>()).Select(setting => setting["disabledNotificationGroup"].GetValue<string>());
        Assert.Equal(new[] { "WORKFLOWS" }, disabled);
        // Five groups come back, more than the two written, so the read lists groups that were
        // never written as well.
        Assert.Equal(5, settings.Count);
    }

    [Fact]
    public async Task AiEngines_AnAddedEngineReadsBackInTheListAndTheConfigurations()
    {
        var added = await client.PostAsync("/api/Ai/add-engine", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["EngineName"] = "Docs writer", ["EngineType"] = "gpt-4o", ["Platform"] = "OpenAI",
            ["MaxTokens"] = "1000", ["Temperature"] = "0.5", ["AuthenticationToken"] = "sk-test",
        }));
        // The add answer is the new engine's id as plain text; int.Parse throws if the body is
        // anything else, such as an error message.
        int id = int.Parse(await added.Content.ReadAsStringAsync());

        // Assert.Single expects no other engine in seed B.
        var engine = Assert.Single(JsonNode.Parse(await client.GetStringAsync("/api/Ai/get-engines")).AsArray());
        Assert.Equal(id, engine["configurationAIEngineId"].GetValue<int>());
        Assert.Equal("Docs writer", engine["engineName"].GetValue<string>());
        // The list leaves the token out; the configurations (admin) give it.
        Assert.Null(engine["authenticationToken"]);
        var configuration = Assert.Single(JsonNode.Parse(await client.GetStringAsync("/api/Ai/get-engine-configurations")).AsArray());
        Assert.Equal("sk-test", configuration["authenticationToken"].GetValue<string>());
        Assert.Equal(1000, configuration["maxTokens"].GetValue<int>());
    }

    [Fact]
    public async Task DataWarehouse_RefreshCountsTheTablesAndColumnsOfEachDataSource()
    {
        Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("/api/data-warehouse/refresh", null)).StatusCode);

        using var context = api.Database.NewContext();
        // SqlQueryRaw<string> maps the column named Value. Each data source becomes one string of
        // the form "id:tables:columns".
        var counts = context.Database.SqlQueryRaw<string>(
            "SELECT CAST(database_id AS varchar(10)) || ':' || CAST(tables_count AS varchar(10)) || ':' || CAST(columns_count AS varchar(10)) AS \"Value\" FROM dbo.dwh_databases ORDER BY database_id").ToList();
        // After the refresh, data source 1 counts 2 tables and 5 columns, and data source 2 counts
        // 2 tables and 4 columns.
        Assert.Equal(new[] { "1:2:5", "2:2:4" }, counts);
    }
}
