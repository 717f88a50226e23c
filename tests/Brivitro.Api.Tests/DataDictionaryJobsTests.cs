/*
 * Read endpoints of seed A are called as alice: data-dictionary child nodes, glossary menus and
 * tooltip, custom fields, a domain overview and bookmark creation. Answers are read as JsonNode,
 * through ApiFixture's Get or the client directly, and compared with the seed's names and ids.
 * ObjectFlowDetailsTests works on seed B instead and calls the lineage handler directly rather
 * than its route.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Application.Features.DataLineage.Queries.GetObjectFlowsDetails;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Xunit;
using static Brivitro.Api.Tests.ApiFixture;

namespace Brivitro.Api.Tests;

/// <summary>
/// The data-dictionary tree, glossary menus and tooltip, custom field definitions, domain overviews and bookmarks,
/// asked of the API over seed A by alice (Admin on the repository).
/// </summary>
public class DataDictionaryJobsTests(SeedA api) : IClassFixture<SeedA>
{
    /// <summary>
    /// Turns an array of nodes into their displayName strings, in order; a node without displayName
    /// gives null.
    /// </summary>
    private static string[] Names(JsonNode nodes) => nodes.AsArray().Select(node => (string)node["displayName"]).ToArray();

    [Fact]
    public async Task DataDictionaryChildNodes_ShowTheFoldersOfTheDatabaseWithTheTablesOfTheExpandedOne()
    {
        // id=1 picks database 1, and the expanded id "TF_1" opens its tables folder. Its tables
        // are listed right after "Tables", while the other folders stay closed.
        var tree = await (await api.Client().PostAsync("/api/menus/data-dictionary-child-nodes?id=1", new FormUrlEncodedContent([new("ExpandedNodesIds", "TF_1")]))).Content.ReadFromJsonAsync<JsonNode>();

        // Table nodes read as database.schema.name followed by the title in brackets.
        Assert.Equal(new[] { "Tables", "Shop DB.public.customers (Customers)", "Shop DB.public.orders (Orders)", "Views", "Procedures", "Functions" }, Names(tree["nodes"]));
    }

    [Fact]
    public async Task GlossaryMenus_ShowTheGlossaryWithItsTermsUnderTheirParents()
    {
        var client = api.Client();

        var roots = await Get(client, "/api/menus/glossary-roots");
        var tree = await Get(client, "/api/menus/glossaries");

        Assert.Equal(new[] { "Business Glossary" }, Names(roots));
        // ToDictionary throws on a duplicate displayName, so names must be unique in the menu. A
        // root's menuParentId is null, and the other parents read "G_3" for glossary 3 and
        // "TERM_1" for term 1.
        var nodes = tree.AsArray().ToDictionary(node => (string)node["displayName"], node => (string)node["menuParentId"]);
        Assert.Equal(new Dictionary<string, string>
        {
            ["Business Glossary"] = null, ["Customer"] = "G_3", ["VIP customer"] = "TERM_1", ["Revenue"] = "G_3",
        }, nodes);
    }

    [Fact]
    public async Task GlossaryTooltip_AnswersTheGlossary()
    {
        var tooltip = await Get(api.Client(), "/api/Tooltips/glossary/3");

        Assert.Equal("Business Glossary", (string)tooltip["displayName"]);
        Assert.Equal("Company terms", (string)tooltip["description"]);
    }

    [Fact]
    public async Task CustomFields_AnswerTheFieldByIdAndAllDefinitionsWithTheirClassification()
    {
        using (var context = api.Database.NewContext())
        {
            // A classificator that points its first field at custom field 1 is what makes that
            // field a classification field, as checked below.
            context.Classificators.Add(new Classificators { Title = "Owners", CustomField1Id = 1, LastModificationDate = DateTime.Now });
            context.SaveChanges();
        }
        var client = api.Client();

        var field = await Get(client, "/api/CustomFields/1");
        var all = await Get(client, "/api/CustomFields/all");

        Assert.Equal("Data owner", (string)field["title"]);
        // Assert.Single expects field 1 to be the only custom field definition in seed A.
        var definition = Assert.Single(all["items"].AsArray());
        Assert.Equal("field1", (string)definition["fieldName"]);
        Assert.True((bool)definition["isClassificationCF"]);
        Assert.True((bool)definition["visibilities"]["tableVisibility"]);
    }

    [Fact]
    public async Task DomainOverview_AnswersTheDomain()
    {
        var overview = await Get(api.Client(), "/api/Domains/DATA/1/overview");

        Assert.Equal("Sales", (string)overview["title"]);
        Assert.Equal("DATA", (string)overview["type"]);
    }

    [Fact]
    public async Task Bookmark_OnATableIsStoredForTheCaller()
    {
        // The anonymous object is serialized as the JSON body, with objectType and objectId in
        // camelCase.
        var response = await api.Client().PostAsJsonAsync("/api/Bookmarks", new { objectType = "TABLE", objectId = 2 });

        Assert.Equal(HttpStatusCode.Created, response.StatusCode);
        // The 201 body is the id of the new bookmark, used to find its row.
        int id = await response.Content.ReadFromJsonAsync<int>();
        using var context = api.Database.NewContext();
        var bookmark = context.Bookmarks.Single(b => b.BookmarkId == id);
        // The row belongs to alice (user 1), points at table 2, and is dated today.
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
        // The handler takes a list of process ids; only process 1 is asked for.
        var result = await api.Handle(new GetObjectFlowsDetailsQuery { ProcessIds = [1] });

        Assert.True(result.IsSuccess);
        var process = Assert.Single(result.Value.Items);
        Assert.Equal("load_fact_sales", process.Name);
        // Process 1's processor is table 201 of seed B.
        Assert.Equal(201, process.Processor.Asset.Id);
    }
}
