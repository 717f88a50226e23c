/*
 * Checks seed B's dashboard widgets and data classification over HTTP, then data quality through
 * the fixture's Handle, which runs a query's handler without going through its licensed route.
 * Each classification route, whether it is reached by value or by field, must list the same two
 * columns with the same count, so one loop applies a single set of expectations to both. The
 * failed-rows test adds a second row for rule instance 1 before querying. Because the class
 * fixture is shared, that row stays in place for the later tests of the class.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Brivitro.Application.Features.DataQuality.Columns.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualityInstances;
using Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRows;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Common.Enums;
using Brivitro.Public.Models.Public.v1.Common;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// Dashboard widgets, data classification and data quality on seed B. The data-quality routes are behind a licence
/// filter: their handlers run through the API's own registration.
/// </summary>
public class DashboardsClassificationQualityTests(SeedB api) : IClassFixture<SeedB>
{
    [Fact]
    public async Task VisualizationAnswersItsTitleAndTypeAndAMissingOneIsNotFound()
    {
        // The client takes no user arguments, so it is the fixture's default caller.
        var client = api.Client();

        var widget = await client.GetFromJsonAsync<JsonElement>("/api/Visualizations/1");
        Assert.Equal(1, widget.GetProperty("visualizationId").GetInt32());
        Assert.Equal("Tables per DB", widget.GetProperty("title").GetString());
        Assert.Equal("BAR", widget.GetProperty("type").GetString());

        // An id that matches no visualization gives 404 rather than an empty body.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/api/Visualizations/99")).StatusCode);
    }

    [Fact]
    public async Task ClassifiedDataByValueAndByFieldAreTheEmailColumnsHoldingPII()
    {
        var client = api.Client();

        // Both routes must give the same listing and the same count, so the assertions in the loop
        // are shared.
        foreach (var route in new[] { "/api/DataClassification/1/value/PII", "/api/DataClassification/1/field/1" })
        {
            var objects = (await client.GetFromJsonAsync<JsonElement>(route)).GetProperty("objects").EnumerateArray().ToList();
            // Order() sorts the ids, so their order in the response is not checked.
            Assert.Equal(new[] { 1012, 2012 }, objects.Select(o => o.GetProperty("id").GetInt32()).Order());
            Assert.Equal(2, await client.GetFromJsonAsync<int>(route + "/count"));
            Assert.Equal(new[] { "Customer dimension", "Customers" }, objects.Select(o => o.GetProperty("parent").GetProperty("title").GetString()).Order());
            // The first object returned must have exactly one custom field value. That value
            // belongs to definition 1, and its first element is "PII".
            var value = Assert.Single(objects[0].GetProperty("customFields").EnumerateArray());
            Assert.Equal((1, "PII"), (value.GetProperty("customFieldDefinitionId").GetInt32(), value.GetProperty("value")[0].GetString()));
        }
        // A value that no column holds gives an empty listing.
        Assert.Empty((await client.GetFromJsonAsync<JsonElement>("/api/DataClassification/1/value/Public")).GetProperty("objects").EnumerateArray());
        // Field 2 is not one of the classifier's fields: its listing and its count are both empty.
        Assert.Empty((await client.GetFromJsonAsync<JsonElement>("/api/DataClassification/1/field/2")).GetProperty("objects").EnumerateArray());
        // The count route agrees with the empty listing and answers 0, not an error.
        Assert.Equal(0, await client.GetFromJsonAsync<int>("/api/DataClassification/1/field/2/count"));
    }

    [Fact]
    public async Task QualityInstancesCarryTheirLastRunAndEachFailedRowItsDates()
    {
        // Handle returns a result whose Value carries the items. The route is skipped because of
        // the licence filter.
        var instances = await api.Handle(new GetDataQualityInstancesQuery());
        // Other instances may be returned as well. The predicate picks instance 1, and
        // Assert.Single fails if it appears more than once or not at all.
        var email = Assert.Single(instances.Value.Items, instance => instance.InstanceInfo.InstanceId == 1);
        Assert.Equal(DataQualityStatus.FAIL, email.LastInstanceRun.Status);
        Assert.Equal(95, email.LastInstanceRun.Validity);
        // DateTime equality compares ticks only, so the UTC kind in this expected value does not
        // affect whether it matches.
        Assert.Equal(new DateTime(2026, 12, 2, 1, 0, 0, DateTimeKind.Utc), email.LastInstanceRun.StartDate);

        // A second failed row of the same instance, beside seed B's row 7.
        using (var context = api.Database.NewContext())
        {
            // The added row's first-seen and last-seen times both equal the later time used above.
            // This leaves seed B's row as the only one whose first-seen time is earlier.
            context.DqFailedRows.Add(new() { RuleInstanceId = 1, RowId = "8", RowValues = "[{\"columnId\":1011,\"value\":\"8\"}]",
                FirstSeen = new DateTime(2026, 12, 2, 1, 0, 0), LastSeen = new DateTime(2026, 12, 2, 1, 0, 0) });
            context.SaveChanges();
        }
        var failed = await api.Handle(new GetDataQualityFailedRowsQuery { InstanceId = 1 });
        // Both failed rows of instance 1 are listed: the seeded one and the one just added.
        Assert.Equal(2, failed.Value.Items.Count());
        // The earlier first-seen time picks out the seeded row, and the expected last-seen time
        // shows that it was seen again at the later run.
        var row = Assert.Single(failed.Value.Items, row => row.FirstSeen == new DateTime(2026, 12, 1, 1, 0, 0, DateTimeKind.Utc));
        Assert.Equal(new DateTime(2026, 12, 2, 1, 0, 0, DateTimeKind.Utc), row.LastSeen);
        // Each failed row lists its values by column, here columns 1011 and 1012 in that order.
        Assert.Equal(new[] { 1011, 1012 }, row.Values.Select(value => value.ColumnId));
    }
}
