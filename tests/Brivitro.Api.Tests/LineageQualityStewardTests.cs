using System.Net;
using Brivitro.Application.Features.DataLineage.Queries.GetGlobalLineageDiagram;
using Brivitro.Application.Features.DataQuality._Common.Models;
using Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRules;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityTableSummary;
using Brivitro.Application.Features.StewardHub.Commands.ApproveTermSuggestions;
using Brivitro.Application.Features.StewardHub.Queries.GetTablesWithoutPK;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Persistence.Features._Global.Cache;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// Data lineage, data quality and the steward hub over seed B. Their requests need a licence, which does not exist
/// here: the routes answer 403, so each handler runs as the API registers it, in a request scope of alice.
/// </summary>
public class LineageQualityStewardTests(SeedB api) : IClassFixture<SeedB>
{
    [Fact]
    public async Task DataLineage_GlobalDiagram_LinksTheDataSourcesByTheirFlows()
    {
        using var client = api.Client();
        Assert.Equal(HttpStatusCode.Forbidden, (await client.GetAsync("/api/data-lineage/global")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("/api/data-lineage/refresh-data-lineage-cache", null)).StatusCode);

        var diagram = (await api.Handle(new GetGlobalLineageDiagramQuery())).Value;
        var nodes = diagram.Nodes.ToDictionary(node => node.NodeId);
        Assert.Equal((1, 0), (nodes["DATABASE_1"].OutflowCount, nodes["DATABASE_1"].InflowCount));
        Assert.Equal((0, 1), (nodes["DATABASE_2"].OutflowCount, nodes["DATABASE_2"].InflowCount));
        // Two objects of the sales database flow into two of the warehouse.
        var link = Assert.Single(diagram.Links);
        Assert.Equal(("DATABASE_1", 2, "DATABASE_2", 2), (link.NodeIdFrom, link.NodeCounterFrom, link.NodeIdTo, link.NodeCounterTo));
    }

    [Fact]
    public async Task DataQuality_RulesAndTheTableSummaryOfTheLatestRuns()
    {
        var rules = (await api.Handle(new GetDataQualityRulesQuery())).Value;
        Assert.Equal(new[] { "Value is not null", "Value is positive" }, rules.Items.Select(rule => rule.Name));
        Assert.Equal("{column} > 0", rules.Items.Last().Definition);

        // customers: the latest run of its one rule failed 10 rows of 200; orders: no row failed.
        var customers = (await api.Handle(new GetDataQualityTableSummaryQuery { TableId = 102 })).Value;
        Assert.Equal((95d, 0d), (customers.ValidityScore, customers.ValidityRatio));
        var orders = (await api.Handle(new GetDataQualityTableSummaryQuery { TableId = 101 })).Value;
        Assert.Equal((100d, 100d), (orders.ValidityScore, orders.ValidityRatio));
    }

    [Fact]
    public async Task StewardHub_TablesWithoutPrimaryKey_LeaveOutTablesWithOne()
    {
        using (var context = api.Database.NewContext())
        {
            context.UniqueConstraints.Add(new UniqueConstraints { TableId = 101, PrimaryKey = true, Name = "pk_orders", Status = "A", Source = "DBMS" });
            context.SaveChanges();
        }

        var tables = (await api.Handle(new GetTablesWithoutPKQuery())).Value.Items.ToList();
        Assert.DoesNotContain(tables, table => table.Asset.Id == 101);
        var factSales = Assert.Single(tables, table => table.Asset.Id == 201);
        Assert.Equal("Warehouse DB", factSales.DataSource.Title);
        Assert.Equal(20100, factSales.TableStats.RowCount);
        Assert.Contains(tables, table => table.Asset.Id == 102);
    }

    [Fact]
    public async Task StewardHub_ApprovingATermSuggestion_SavesTheTermOnlyWithAColumnTheUserMayEdit()
    {
        var glossary = new Databases { Name = "glossary", Title = "Glossary", Class = "GLOSSARY", Type = "GLOSSARY" };
        var termType = new GlossaryTermTypes { Code = "TERM", Title = "Term", ListName = "Terms", Sort = 1 };
        var suggestion = new SuggestionsGlossaryTerms { Term = "Order amount" };
        using (var context = api.Database.NewContext())
        {
            context.AddRange(glossary, termType, suggestion, new WorkflowsCategoryTypes { WorkflowId = 1, CategoryType = "TERM", CategoryName = "Terms" });
            context.SaveChanges();
        }

        // bob only views the sales database, so he may edit none of the columns he asks to link.
        var result = await api.Handle(new ApproveTermSuggestionsCommand
        {
            SuggestionId = suggestion.SuggestionId, GlossaryId = glossary.DatabaseId, TermTypeId = termType.TermTypeId, ColumnIdsToLink = new[] { 1003 }
        }, "bob", 2);

        Assert.False(result.IsSuccess);
        using var check = api.Database.NewContext();
        Assert.False(await check.GlossaryTerms.AnyAsync(term => term.Title == "Order amount"));

        // alice may edit the column: one term, linked to the column's table, and the suggestion approved. The server's
        // UTC offset, read with T-SQL that the stand-in lacks, is given as zero.
        await api.Send(services => services.GetRequiredService<IDatabaseUtcDateMemoryCache>().GetOrCreateAsync(() => Task.FromResult(TimeSpan.Zero)));
        Assert.True((await api.Handle(new ApproveTermSuggestionsCommand
        {
            SuggestionId = suggestion.SuggestionId, GlossaryId = glossary.DatabaseId, TermTypeId = termType.TermTypeId, ColumnIdsToLink = new[] { 1003 }
        })).IsSuccess);
        var term = await check.GlossaryTerms.SingleAsync(term => term.Title == "Order amount");
        var mapping = await check.GlossaryMappings.SingleAsync(mapping => mapping.TermId == term.TermId);
        Assert.Equal((101, (int?)1003), (mapping.ObjectId, mapping.ElementId));
        Assert.True((await check.SuggestionsGlossaryTerms.SingleAsync(s => s.SuggestionId == suggestion.SuggestionId)).Approved);
    }
}
