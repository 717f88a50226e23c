/*
 * Exercises the public v1 API over seed B with a bearer token that the admin client gets from the
 * portal's generate-api-token route. Each test builds its client straight from the test server, so
 * the token in the Authorization header is its only credential. One test reads data sources, data
 * sets and columns. The other adds a URL custom field directly in the database, stores a value for
 * it through the public API and reads that value back from the table row.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Text.Json.Nodes;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// The public API v1 over seed B, called with the API token that an administrator has the portal issue
/// (login API_CLIENT, signed with the configured key).
/// </summary>
public class PublicApiTests(SeedB api) : IClassFixture<SeedB>
{
    [Fact]
    public async Task PublicApi_WithTheIssuedToken_AnswersDataSourcesDataSetsAndColumns()
    {
        // The token route answers with a JSON string, so the surrounding quotes are trimmed before
        // the token goes into the header.
        string token = (await api.Client().GetStringAsync("/api/system-settings/generate-api-token")).Trim('"');
        using var client = api.Server.CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        // Get prefixes the public v1 path and parses the body. GetStringAsync throws on a
        // non-success status, so a refused token fails the test at the first call.
        async Task<JsonNode> Get(string url) => JsonNode.Parse(await client.GetStringAsync("/public/v1/" + url));

        var source = await Get("data-sources/1/detailed");
        Assert.Equal("Sales DB", source["title"].GetValue<string>());
        Assert.Equal("Sales database", source["descriptionPlain"]["plain"].GetValue<string>());
        // List routes take Page and PageSize and wrap their results in "items". The expected order
        // puts fact_sales before dim_customer.
        var sets = (await Get("data-sources/2/data-sets?Page=1&PageSize=10"))["items"].AsArray();
        Assert.Equal(new[] { "fact_sales", "dim_customer" }, sets.Select(set => set["name"].GetValue<string>()));

        var set = await Get("data-sets/101/detailed");
        Assert.Equal("Customer orders", set["descriptionPlain"]["plain"].GetValue<string>());
        // Statistics such as the row count come under "properties", beside the plain-text
        // description.
        Assert.Equal(10100, set["properties"]["statsRowCount"].GetValue<int>());
        var columns = (await Get("data-sets/101/columns?Page=1&PageSize=10"))["items"].AsArray();
        Assert.Equal(new[] { "order_id", "customer_id", "amount" }, columns.Select(column => column["name"].GetValue<string>()));

        var column = await Get("columns/1003/detailed");
        Assert.Equal("col amount", column["descriptionPlain"]["plain"].GetValue<string>());
        Assert.Equal("numeric", column["properties"]["dataType"].GetValue<string>());
    }

    [Fact]
    public async Task PublicApi_AUrlCustomFieldValueOfADataSetIsStored()
    {
        using (var context = api.Database.NewContext())
        {
            // The custom field row must exist before the call, because the request body names the
            // field by its FieldName, field3.
            context.Add(new CustomFields { FieldName = "field3", Type = "URL", Title = "Docs", Code = "docs", OrdinalPosition = 3, LastModificationDate = DateTime.UtcNow });
            await context.SaveChangesAsync();
        }
        string token = (await api.Client().GetStringAsync("/api/system-settings/generate-api-token")).Trim('"');
        using var client = api.Server.CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

        // The body is JSON with a list of name and value pairs, so several fields could be set in
        // one call.
        var response = await client.PostAsJsonAsync("/public/v1/data-sets/102/put-custom-field-values",
            new { fields = new[] { new { name = "field3", value = "https://docs.local/customers" } } });

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        using var check = api.Database.NewContext();
        // The value must land in the Field3 column of the tables row with id 102, the data set the
        // route names.
        Assert.Equal("https://docs.local/customers", check.Tables.Single(table => table.TableId == 102).Field3);
    }
}
