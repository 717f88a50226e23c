using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Application.Features.DataLineage.Queries.GetObjectFlowsDetails;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// The data-dictionary tree, glossary menus and tooltip, custom field definitions, domain overviews and bookmarks,
/// asked of the API over seed A by alice (Admin on the repository).
/// </summary>
public class DataDictionaryJobsTests(SeedA api) : IClassFixture<SeedA>
{
    private static async Task<JsonElement> Json(HttpResponseMessage response)
    {
        string body = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, $"{(int)response.StatusCode} {body}");
        return JsonDocument.Parse(body).RootElement;
    }

    private static string[] Names(JsonElement nodes) => nodes.EnumerateArray().Select(node => node.GetProperty("displayName").GetString()).ToArray();

    [Fact]
    public async Task DataDictionaryChildNodes_ShowTheFoldersOfTheDatabase()
    {
        var tree = await Json(await api.Client().PostAsync("/api/menus/data-dictionary-child-nodes?id=1", new FormUrlEncodedContent([])));

        Assert.Equal(new[] { "Tables", "Views", "Procedures", "Functions" }, Names(tree.GetProperty("nodes")));
    }

    [Fact]
    public async Task GlossaryMenus_ShowTheGlossaryWithItsTermsUnderTheirParents()
    {
        var client = api.Client();

        var roots = await Json(await client.GetAsync("/api/menus/glossary-roots"));
        var tree = await Json(await client.GetAsync("/api/menus/glossaries"));

        Assert.Equal(new[] { "Business Glossary" }, Names(roots));
        var nodes = tree.EnumerateArray().ToDictionary(node => node.GetProperty("displayName").GetString(), node => node.GetProperty("menuParentId").GetString());
        Assert.Equal(new Dictionary<string, string>
        {
            ["Business Glossary"] = null, ["Customer"] = "G_3", ["VIP customer"] = "TERM_1", ["Revenue"] = "G_3",
        }, nodes);
    }

    [Fact]
    public async Task GlossaryTooltip_AnswersTheGlossary()
    {
        var tooltip = await Json(await api.Client().GetAsync("/api/Tooltips/glossary/3"));

        Assert.Equal("Business Glossary", tooltip.GetProperty("displayName").GetString());
        Assert.Equal("Company terms", tooltip.GetProperty("description").GetString());
    }

    [Fact]
    public async Task CustomFields_AnswerTheFieldByIdAndAllDefinitionsWithTheirClassification()
    {
        using (var context = api.Database.NewContext())
        {
            context.Classificators.Add(new Classificators { Title = "Owners", CustomField1Id = 1, LastModificationDate = DateTime.Now });
            context.SaveChanges();
        }
        var client = api.Client();

        var field = await Json(await client.GetAsync("/api/CustomFields/1"));
        var all = await Json(await client.GetAsync("/api/CustomFields/all"));

        Assert.Equal("Data owner", field.GetProperty("title").GetString());
        var definition = Assert.Single(all.GetProperty("items").EnumerateArray());
        Assert.Equal("field1", definition.GetProperty("fieldName").GetString());
        Assert.True(definition.GetProperty("isClassificationCF").GetBoolean());
        Assert.True(definition.GetProperty("visibilities").GetProperty("tableVisibility").GetBoolean());
    }

    [Theory]
    [InlineData("DATA", 1, "Sales")]
    [InlineData("BUSINESS", 2, "Finance")]
    public async Task DomainOverview_AnswersTheDomain(string type, int id, string title)
    {
        var overview = await Json(await api.Client().GetAsync($"/api/Domains/{type}/{id}/overview"));

        Assert.Equal(title, overview.GetProperty("title").GetString());
        Assert.Equal(type, overview.GetProperty("type").GetString());
    }

    [Fact]
    public async Task Bookmark_OnATableIsStoredForTheCaller()
    {
        var response = await api.Client().PostAsJsonAsync("/api/Bookmarks", new { objectType = "TABLE", objectId = 2 });

        Assert.Equal(HttpStatusCode.Created, response.StatusCode);
        int id = (await Json(response)).GetInt32();
        using var context = api.Database.NewContext();
        var bookmark = context.Bookmarks.Single(b => b.BookmarkId == id);
        Assert.Equal((1, 2, "TABLE", DateTime.Today), (bookmark.UserId, bookmark.ObjectId, bookmark.ObjectType, bookmark.CreationDate.Date));
    }
}

/// <summary>
/// Lineage process details over seed B (process 1 is run by table 201); the route is behind the data lineage licence,
/// so its handler is asked through the API's registration.
/// </summary>
public class ObjectFlowDetailsTests(SeedB api) : IClassFixture<SeedB>
{
    [Fact]
    public async Task ObjectFlowDetails_OfAProcessRunByATable_AnswerItsProcessor()
    {
        var result = await api.Handle(new GetObjectFlowsDetailsQuery { ProcessIds = [1] });

        Assert.True(result.IsSuccess);
        var process = Assert.Single(result.Value.Items);
        Assert.Equal("load_fact_sales", process.Name);
        Assert.Equal(201, process.Processor.Asset.Id);
    }
}
