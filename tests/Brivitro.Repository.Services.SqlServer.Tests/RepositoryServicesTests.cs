/*
 * Tests of repository services over the fixture database: the health check, lookup sample values,
 * the metadata of a lookup value, link validation, description writes with change history, and
 * list query filters. AddDatabase saves at once, so child rows can use the generated DatabaseId.
 * Some tests build a service directly on the test context. Others resolve services from
 * RepositoryServices.For, which uses the same connection string and so sees the committed rows. A
 * new context with AsNoTracking then reads back what was stored.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.Validation;
using Brivitro.Repository.Services.SqlServer.Features.LinkedAssets.Validation;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.SqlServer.Extensions;
using static Brivitro.Repository.Services.Features.DatabaseObjects.Columns.ColumnFiltersEnum;
using static Brivitro.Repository.Services.Features.Menus.Enums.DataDictionaryFiltersEnum;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Xunit;

namespace Brivitro.Repository.Services.SqlServer.Tests;

public sealed class RepositoryServicesTests(RepositoryDatabaseFixture database) : IClassFixture<RepositoryDatabaseFixture>
{
    /// <summary>
    /// Computed once from the enum so that seeded rows carry its short string for Actual. Rows
    /// seeded with any other status, such as D, count as not actual.
    /// </summary>
    private static readonly string Actual = ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual);

    /// <summary>
    /// Adds a database whose name and title are both the given name, and saves it right away. The
    /// database is returned with its generated DatabaseId set, which callers use for child rows.
    /// </summary>
    private async Task<Databases> AddDatabase(RepositoryDbContext context, string name)
    {
        var db = new Databases { Name = name, Title = name, Type = "SQLSERVER", CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow };
        context.Databases.Add(db);
        await context.SaveChangesAsync();
        return db;
    }

    [Fact]
    public async Task DatabaseCheckIsHealthyOnAStableRepositoryAndUnhealthyWhenUnreachable()
    {
        // The schema (stubs/SqlServer/views/08_version.sql) gives the repository its stable version row.
        async Task<HealthReportEntry> Check(string connectionString)
        {
            // Each call builds its own provider for the given connection string, runs only the
            // checks tagged database, and returns the entry named database_connection_check.
            await using var services = RepositoryServices.For(connectionString);
            var report = await services.GetRequiredService<HealthCheckService>().CheckHealthAsync(r => r.Tags.Contains("database"));
            return report.Entries["database_connection_check"];
        }

        var healthy = await Check(database.ConnectionString);
        Assert.Equal(HealthStatus.Healthy, healthy.Status);
        Assert.Equal("DATABASE_CONNECTION_HEALTHY", healthy.Data["status"]);

        // Replacing the server part points the same check at port 1 on the loopback address, so
        // the connection fails. This only changes anything if the fixture's connection string
        // contains exactly that text.
        var unreachable = await Check(database.ConnectionString.Replace("127.0.0.1,5432", "127.0.0.1,1"));
        Assert.Equal(HealthStatus.Unhealthy, unreachable.Status);
        Assert.Equal("DATABASE_CONNECTION_FAILED", unreachable.Data["status"]);
    }

    [Fact]
    public async Task SampleValuesOfALookupAreItsActualValuesInOrderWithTheirTotal()
    {
        int lookupId;
        await using (var context = database.NewContext())
        {
            var db = await AddDatabase(context, "lookups");
            var lookup = new Lookups { DatabaseId = db.DatabaseId, Name = "country", CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow };
            context.Lookups.Add(lookup);
            await context.SaveChangesAsync();
            lookupId = lookup.LookupId;
            // Three values are actual and one has status D. The test expects the D value to appear
            // neither in the total nor in the sample.
            foreach (var (value, status) in new[] { ("PL", Actual), ("DE", Actual), ("FR", Actual), ("XX", "D") })
            {
                context.LookupsValues.Add(new LookupsValues { LookupId = lookupId, Value = value, Title = value + " title", Description = value + " text", Status = status, CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow });
            }
            await context.SaveChangesAsync();
        }

        await using var services = RepositoryServices.For(database.ConnectionString);
        using var scope = services.CreateScope();
        // Asks for at most two values, with descriptions left out.
        var sample = await scope.ServiceProvider.GetRequiredService<ILookupValueService>().GetSampleValues(lookupId, 2, fetchDescription: false, CancellationToken.None);

        // The total counts all three actual values, even though only two are returned.
        Assert.Equal(3, sample.TotalCount);
        // Sorted by value, the actual values are DE, FR and PL; cut to two, that gives DE and FR.
        Assert.Equal(["DE", "FR"], sample.Values.Select(v => v.ValueName));
        // With fetchDescription false, Description stays null even though every seeded value has
        // one.
        Assert.All(sample.Values, v => Assert.Null(v.Description));
    }

    [Fact]
    public async Task MetadataOfALookupValueIsThatOfTheValueItself()
    {
        await using var context = database.NewContext();
        var db = await AddDatabase(context, "lookup_metadata");
        // The lookup and its value carry different CreatedBy text, so the assertion can tell which
        // row the metadata was read from.
        var lookup = new Lookups { DatabaseId = db.DatabaseId, Name = "status", CreatedBy = "lookup maker", CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow };
        context.Lookups.Add(lookup);
        await context.SaveChangesAsync();
        var value = new LookupsValues { LookupId = lookup.LookupId, Value = "N", Title = "New", Status = Actual, CreatedBy = "value maker", CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow };
        context.LookupsValues.Add(value);
        await context.SaveChangesAsync();

        // The service is built directly on the test's context. If no row comes back,
        // FirstOrDefaultAsync gives null and the assertion fails.
        var metadata = await new Features.Metadata.Services.MetadataService(context)
            .GetMetadata(value.ValueId, SharedObjectTypeEnum.ObjectType.LookupValue, "LOOKUP_VALUE").FirstOrDefaultAsync();

        Assert.Equal("value maker", metadata?.CreatedBy);
    }

    [Fact]
    public async Task ALinkWhoseTypeCannotBeLinkedIsInvalidAndNotValid()
    {
        var table = new ContainerLink { ObjectType = "TABLE", ObjectId = 1 };
        var column = new ContainerLink { ObjectType = "COLUMN", ObjectId = 2 };
        // AllExist reports every id as existing, so existence cannot make a link invalid here. Any
        // split between valid and invalid comes from the predicate.
        var validation = new LinksValidationService(new AllExist());

        // The predicate accepts only types whose support is marked domain-linkable. TABLE is
        // expected to pass and COLUMN to fail.
        var result = await validation.ValidateLinks(new[] { table, column }, support => support.IsDomainLinkable == true);

        Assert.Equal(new ILink[] { table }, result.ValidLinks);
        Assert.Equal(new ILink[] { column }, result.InvalidLinks);
    }

    /// <summary>Every object asked about exists.</summary>
    private sealed class AllExist : IObjectValidationServiceFactory, IObjectValidationService
    {
        /// <summary>
        /// Both Get overloads return this same object, so every object class and type is checked by
        /// the Exists below.
        /// </summary>
        public IObjectValidationService Get(string objectClass) => this;
        public IObjectValidationService Get(SharedObjectTypeEnum.ObjectType objectType) => this;
        /// <summary>
        /// Echoes every id it is given back as found, including an empty list for empty input.
        /// </summary>
        public Task<List<int>> Exists(IEnumerable<int> ids, CancellationToken cancellationToken = default) => Task.FromResult(ids.ToList());
    }

    [Fact]
    public async Task EditedTableDescriptionIsStoredWithItsPlainTextAndAChangeHistoryRow()
    {
        int tableId;
        await using (var context = database.NewContext())
        {
            var db = await AddDatabase(context, "sales");
            var table = new Tables { DatabaseId = db.DatabaseId, Name = "orders", Schema = "dbo", ObjectType = "TABLE", Status = Actual, CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow };
            context.Tables.Add(table);
            // This configuration row enables change history, and the single history row asserted
            // below depends on it.
            context.Configuration.Add(new Configuration { Key = "SAVE_HISTORY_OF_CHANGES", Value = "ENABLED", LastModificationDate = DateTime.UtcNow });
            await context.SaveChangesAsync();
            tableId = table.TableId;
        }

        // The services act as user 7. The test expects ModifiedBy to become tester7 and the
        // history row to record UserId 7.
        await using (var services = RepositoryServices.For(database.ConnectionString, userId: 7))
        {
            using var scope = services.CreateScope();
            var repository = scope.ServiceProvider.GetRequiredService<RepositoryDbContext>();
            // The table is loaded through the RepositoryDbContext of the same scope that the write
            // service comes from.
            var table = await repository.Tables.SingleAsync(t => t.TableId == tableId);
            await scope.ServiceProvider.GetRequiredService<IDescriptionWriteService>().UpdateDescription(table, "<p>Orders <b>placed</b> online</p>");
        }

        await using var check = database.NewContext();
        var stored = await check.Tables.AsNoTracking().SingleAsync(t => t.TableId == tableId);
        // The HTML is stored as written, the plain text has the tags removed, and the search text
        // is also lower-cased. Trim allows for surrounding whitespace.
        Assert.Contains("<b>placed</b>", stored.Description);
        Assert.Equal("Orders placed online", stored.DescriptionPlain.Trim());
        Assert.Equal("orders placed online", stored.DescriptionSearch.Trim());
        Assert.Equal("tester7", stored.ModifiedBy);

        // History rows are found by the table's id together with the table name tables.
        var history = await check.ChangesHistory.AsNoTracking().Where(h => h.RowId == tableId && h.Table == "tables").ToListAsync();
        var change = Assert.Single(history);
        Assert.Equal(stored.Description, change.Value);
        Assert.Equal(7, change.UserId);
    }

    [Fact]
    public async Task ListFiltersNarrowColumnsByTextOrCustomFieldAndTablesByDatabaseAndName()
    {
        await using var context = database.NewContext();
        var sales = await AddDatabase(context, "sales_filters");
        var archive = await AddDatabase(context, "archive_filters");
        var orders = new Tables { DatabaseId = sales.DatabaseId, Name = "orders", Schema = "dbo", ObjectType = "TABLE", Status = Actual, CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow };
        var lines = new Tables { DatabaseId = archive.DatabaseId, Name = "order_lines", Schema = "dbo", ObjectType = "TABLE", Status = Actual, CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow };
        context.Tables.AddRange(orders, lines, new Tables { DatabaseId = archive.DatabaseId, Name = "customers", Schema = "dbo", ObjectType = "TABLE", Status = Actual, CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow });
        await context.SaveChangesAsync();
        // Only amount has Field1 set, to money, so a text search for money can match it only when
        // Field1 is passed as a custom field definition.
        foreach (var (name, field1) in new[] { ("order_id", null), ("amount", "money"), ("note", null) })
        {
            context.Columns.Add(new Columns { TableId = orders.TableId, Name = name, Field1 = field1, Status = Actual, CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow });
        }
        await context.SaveChangesAsync();

        // Applies a Text filter plus the given custom field definitions to the orders table's
        // columns, and returns the matching names sorted.
        async Task<string[]> ColumnNames(string text, params CustomFields[] definitions) => await context.Columns.Where(c => c.TableId == orders.TableId)
            .QueryFilters(new Dictionary<ColumnFilters, string> { [ColumnFilters.Text] = text }, definitions).Select(c => c.Name).OrderBy(n => n).ToArrayAsync();
        // The text order matches order_id by name.
        Assert.Equal(new[] { "order_id" }, await ColumnNames("order"));
        // Without a definition, Field1 is not searched, so money matches nothing.
        Assert.Empty(await ColumnNames("money"));
        Assert.Equal(new[] { "amount" }, await ColumnNames("money", new CustomFields { FieldName = "Field1" }));
        // An empty text filter keeps all three columns.
        Assert.Equal(3, (await ColumnNames("")).Length);

        // DatabaseIn takes the id as text. Together with Name set to order, it keeps order_lines
        // and drops both orders, which lies in the other database, and customers, whose name does
        // not contain order.
        var tables = await context.Tables.QueryFilters(new Dictionary<DataDictionaryFilters, string>
        {
            [DataDictionaryFilters.DatabaseIn] = $"{archive.DatabaseId}",
            [DataDictionaryFilters.Name] = "order",
        }).Select(t => t.Name).ToArrayAsync();
        Assert.Equal(new[] { "order_lines" }, tables);
    }
}
