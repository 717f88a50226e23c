/*
 * Runs the keyword repository against the shared test database. Before each test, InitializeAsync
 * empties ObjectKeywords and inserts a fixed set of rows. Each query resolves the repository from
 * a new DI scope, so each call gets a fresh scope. The seed data is chosen so that the counts
 * separate T rows from X rows, tell the two database ids apart and include two keywords sharing
 * the prefix cust.
 */
using Brivitro.Persistence.Features.Keywords.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.Extensions.DependencyInjection;
using Sieve.Exceptions;
using Sieve.Models;
using Xunit;

namespace Brivitro.Persistence.Tests;

public class KeywordsRepositoryTests : IClassFixture<RepositoryDatabaseFixture>, IAsyncLifetime
{
    /// <summary>
    /// Database ids used in the seeded rows and in the database filter.
    /// </summary>
    private const int Sales = 1, Hr = 2;
    private readonly RepositoryDatabaseFixture database;
    private readonly ServiceProvider services;

    public KeywordsRepositoryTests(RepositoryDatabaseFixture database)
    {
        this.database = database;
        services = PersistenceServices.For(database).BuildServiceProvider();
    }

    public async Task InitializeAsync()
    {
        using var context = database.NewContext();
        context.ObjectKeywords.RemoveRange(context.ObjectKeywords);
        // The id increases across all Add calls, so every seeded row has its own ObjectId.
        int id = 0;
        void Add(string keyword, string type, int databaseId, int times)
        {
            for (int i = 0; i < times; i++)
            {
                context.ObjectKeywords.Add(new ObjectKeywords { ObjectType = "TABLE", ObjectId = ++id, DatabaseId = databaseId, Keyword = keyword, Type = type });
            }
        }
        // Seed: customer has 3 T rows and 4 X rows in Sales, customs has 2 T rows in Hr, order has
        // 1 T row in Sales, and excluded has 5 X rows in Sales.
        Add("customer", "T", Sales, 3);
        Add("customer", "X", Sales, 4);
        Add("customs", "T", Hr, 2);
        Add("order", "T", Sales, 1);
        Add("excluded", "X", Sales, 5);
        await context.SaveChangesAsync();
    }

    public Task DisposeAsync()
    {
        services.Dispose();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Resolves the repository in a new scope for each call and reduces the result to keyword and
    /// count pairs. Every call passes globalViewer as true.
    /// </summary>
    private async Task<List<(string, int)>> TopKeywords(SieveModel sieve, int[] databaseIds)
    {
        using var scope = services.CreateScope();
        var repository = scope.ServiceProvider.GetRequiredService<IKeywordsRepository>();
        var result = await repository.GetTopKeywordsAsync(sieve, databaseIds, globalViewer: true);
        return result.Select(k => (k.Keyword, k.Count)).ToList();
    }

    [Fact]
    public async Task Top_keywords_are_filtered_and_paged_by_sieve()
    {
        // @= is Sieve's contains operator, and cust matches customer and customs. With one item
        // per page, the pages are expected in descending count order, and page 3 is empty.
        var firstPage = await TopKeywords(new SieveModel { Filters = "keyword@=cust", Page = 1, PageSize = 1 }, []);
        var secondPage = await TopKeywords(new SieveModel { Filters = "keyword@=cust", Page = 2, PageSize = 1 }, []);
        var thirdPage = await TopKeywords(new SieveModel { Filters = "keyword@=cust", Page = 3, PageSize = 1 }, []);

        Assert.Equal([("customer", 3)], firstPage);
        Assert.Equal([("customs", 2)], secondPage);
        Assert.Empty(thirdPage);
    }

    [Fact]
    public async Task Rows_of_type_X_never_count_and_the_database_filter_applies()
    {
        // "customer" counts only its three T rows; "excluded" has only X rows and is left out.
        Assert.Equal([("customer", 3), ("customs", 2), ("order", 1)], await TopKeywords(new SieveModel(), []));
        // With only Hr in the list, just customs remains. The empty array used in the other calls
        // applies no database restriction.
        Assert.Equal([("customs", 2)], await TopKeywords(new SieveModel(), [Hr]));
    }

    [Fact]
    public async Task A_filter_on_a_name_the_mapping_does_not_allow_is_rejected()
    {
        // count is expected not to be a filterable name in the Sieve mapping, so Sieve throws
        // instead of ignoring the term.
        await Assert.ThrowsAsync<SieveMethodNotFoundException>(() => TopKeywords(new SieveModel { Filters = "count>=2" }, []));
    }
}
