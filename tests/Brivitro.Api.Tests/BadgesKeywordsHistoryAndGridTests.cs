/*
 * Four portal features are exercised over seed A: badges, the keyword explorer, the change history
 * of a put description, and the databases grid. Routes are called through the fixture's HTTP
 * client; handlers behind a missing licence are called directly through api.Handle and api.Send.
 * Results are checked with fresh database contexts or parsed JSON. xUnit shares one SeedA instance
 * across the class, so rows a test adds stay in the database for the tests that run after it.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Brivitro.Application.Features.Badges.Commands.AddLink;
using Brivitro.Application.Features.Badges.Queries.GetAllDefinitions;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// Badges (behind the badges licence: their handlers), the keyword explorer's tables, the change history of a put
/// description and the databases grid, on seed A as alice (Admin on the repository).
/// </summary>
public class BadgesKeywordsHistoryAndGridTests(SeedA api) : IClassFixture<SeedA>
{
    [Fact]
    public async Task Badge_handlers_behind_the_licence_list_the_definitions_add_a_link_and_read_the_links_of_a_table()
    {
        // No licence holds the badges modules, so the routes are refused by the authorizers' licence rule.
        Assert.Equal(HttpStatusCode.Forbidden, (await api.Client().GetAsync("/api/BadgesDefinitions/all")).StatusCode);

        // api.Handle calls the query's handler without going through the route, so the licence
        // refusal asserted just above does not stop it.
        var definitions = await api.Handle(new GetAllDefinitionsQuery());
        // Assert.Equal compares the sequences element by element, so the two definitions must come
        // back in this order.
        Assert.Equal(["Certified", "Deprecated"], definitions.Value.Items.Select(d => d.Title));

        // Read against the assertion below, the command links badge 2 to object 1 of type TABLE
        // with the comment "old address".
        var added = await api.Handle(new AddLinkCommand(1, "TABLE", 2, "old address"));
        // The links of an object: the handler's service answers none without the badges module, so its repository is read.
        var links = await api.Send(services => services.GetRequiredService<IUnitOfWork>().BadgeLinksRepository
            .GetBadgesForObject(1, SharedObjectTypeEnum.ObjectType.Table, CancellationToken.None));
        // Assert.Single also shows that table 1 had no badge link before this command.
        var link = Assert.Single(links);
        // The stored link must carry the id the command answered, badge 2, LicenseId 1 and the
        // comment unchanged.
        Assert.Equal((added.Value.CertificateLinkId, 2, 1, "old address"), (link.BadgeLinkId, link.BadgeId, link.LicenseId, link.Comment));
    }

    [Fact]
    public async Task Keyword_processing_fills_the_keywords_that_the_tables_of_a_keyword_are_found_by()
    {
        var client = api.Client();
        // The run starts in the background and answers 204 at once; the loop below waits for it to
        // finish.
        Assert.Equal(HttpStatusCode.NoContent, (await client.PostAsync("/api/KeywordProcessing/run", null)).StatusCode);
        // Polls the status every 100 ms while it answers true, for at most 300 polls (about 30
        // seconds); a run still going after that reaches the assertions unfinished.
        for (int i = 0; i < 300 && await client.GetFromJsonAsync<bool>("/api/KeywordProcessing/status"); i++)
        {
            await Task.Delay(100);
        }

        using var tables = JsonDocument.Parse(await client.GetStringAsync("/api/Keyword/tables?keyword=orders"));
        // Exactly one table must be found by the keyword "orders".
        var table = Assert.Single(tables.RootElement.GetProperty("items").EnumerateArray());
        Assert.Equal((2, "orders"), (table.GetProperty("id").GetInt32(), table.GetProperty("name").GetString()));
    }

    [Fact]
    public async Task A_description_put_on_a_table_is_kept_in_the_change_history_when_the_repository_keeps_it()
    {
        using (var context = api.Database.NewContext())
        {
            // The history is only kept when this configuration row is ENABLED, so it is saved and
            // its context disposed before the request is sent.
            context.Configuration.Add(new Repository.EntityFrameworkModel.Models.Configuration { Key = "SAVE_HISTORY_OF_CHANGES", Value = "ENABLED", LastModificationDate = DateTime.UtcNow });
            await context.SaveChangesAsync();
        }

        var response = await api.Client().PostAsync("/api/TablesEntity/TABLE/1/put-description",
            new FormUrlEncodedContent(new Dictionary<string, string> { ["description"] = "<p>People who pay</p>" }));
        response.EnsureSuccessStatusCode();

        using var check = api.Database.NewContext();
        // Only one history row may exist for row 1 of "tables", so the put writes a single change.
        var change = Assert.Single(await check.ChangesHistory.Where(h => h.Table == "tables" && h.RowId == 1).ToListAsync());
        // The HTML is stored stripped: "<p>People who pay</p>" is read back as "People who pay",
        // trimmed of surrounding whitespace, made by alice (user 1) in database 1.
        Assert.Equal(("description", "People who pay", 1, 1, "alice"), (change.Column, change.ValuePlain.Trim(), change.UserId, change.DatabaseId, change.CreatedBy));
        // A window of one day either side of local time accepts a CreationDate written in either
        // UTC or local time.
        Assert.InRange(change.CreationDate, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1));
    }

    [Fact]
    public async Task The_databases_grid_shows_each_database_by_its_title_or_else_its_name()
    {
        using (var context = api.Database.NewContext())
        {
            // Database 4 has an empty title and the name "stock", which gives the fallback case of
            // the grid.
            await context.Database.ExecuteSqlRawAsync("INSERT INTO dbo.databases (database_id, parse_sql, class, title, type, name, show_schema, creation_date, last_modification_date) " +
                "VALUES (4, false, 'DATABASE', '', 'POSTGRESQL', 'stock', true, now(), now())");
        }

        // The body names the grid columns that are asked for.
        var response = await api.Client().PostAsJsonAsync("/api/Databases/dataGrid", new[] { "id", "displayName" });
        using var grid = JsonDocument.Parse(await response.Content.ReadAsStringAsync());

        // Rows are sorted by id because the grid's own order is not asserted. The two seeded
        // databases show their titles, and database 4 shows its name because its title is empty.
        Assert.Equal(["Shop DB", "HR DB", "stock"], grid.RootElement.GetProperty("items").EnumerateArray()
            .OrderBy(row => row.GetProperty("id").GetInt32()).Select(row => row.GetProperty("displayName").GetString()));
    }
}
