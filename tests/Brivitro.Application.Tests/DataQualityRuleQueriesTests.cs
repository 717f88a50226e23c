/*
 * Drives the data-quality query builders through the container that ApplicationServices.For
 * builds, and compares the SQL text they produce. The first test passes contexts assembled by
 * Context to IInstanceQueryProcessingDirector. It checks the raw substituted condition and the
 * wrapped failing-rows query for SQL Server and PostgreSQL, and expects a failure when a Number
 * parameter's value is not a plain number. The second test saves two Columns rows so their
 * generated ids can appear in the serialized failed-rows settings. It then asks
 * IFailedRowsQueryProvider for the column list, sort and row limit in both dialects.
 */
using Brivitro.DataQuality.Enums;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.DataQuality.Services.InstanceQueryProcessors;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.DataQuality.Services.QueriesProviders;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.Application.Tests;

/// <summary>
/// The rule-instance and failed-rows queries that the data-quality handlers build (their requests need the data
/// quality licence, so the services are taken from the container as AddPersistence() registers them).
/// </summary>
public class DataQualityRuleQueriesTests : IClassFixture<RepositoryDatabaseFixture>
{
    /// <summary>
    /// Supplied by xUnit's IClassFixture, so both tests share one database and rows saved by one
    /// test stay visible to the other.
    /// </summary>
    private readonly RepositoryDatabaseFixture database;

    public DataQualityRuleQueriesTests(RepositoryDatabaseFixture database) => this.database = database;

    /// <summary>
    /// Builds a director context for column sales.orders.amount (column id 11) in rule 3, whose
    /// definition declares max as a Number and label as Text. Only the instance values, the filter,
    /// null handling and the dialect vary between calls. NullCanBeError is fixed to true, so
    /// nullIsError decides per call whether null amounts count as failures.
    /// </summary>
    private static InstanceQueryProcessingDirectorContext Context(string type, string definition, string filter, bool nullIsError,
        SharedDatabaseTypeEnum.DatabaseType databaseType, params RuleInstanceParameter[] parameters) => new()
    {
        ParametersInfo = new InstanceQueryProcessingInstanceInfo { Parameters = parameters, RuleFilter = filter, NullIsError = nullIsError },
        DefinitionInfo = new InstanceQueryProcessingDefinitionInfo
        {
            RuleId = 3, Type = type, RuleDefinition = definition, NullCanBeError = true,
            Parameters = [new RuleDefinitionParameter { Name = "max", Type = RuleParameterType.Number }, new RuleDefinitionParameter { Name = "label", Type = RuleParameterType.Text }]
        },
        ObjectInfo = new InstanceQueryProcessingObjectInfo { ColumnName = "amount", ColumnId = 11, TableName = "orders", TableSchema = "sales", DatabaseType = databaseType }
    };

    [Fact]
    public void A_rule_definition_becomes_the_query_of_the_failing_rows_in_the_databases_dialect()
    {
        using var services = ApplicationServices.For(database, 1);
        using var scope = services.CreateScope();
        var director = scope.ServiceProvider.GetRequiredService<IInstanceQueryProcessingDirector>();

        // The placeholders are substituted so that the number 100 goes in bare and the text O'Neil
        // is quoted with its apostrophe doubled. Because nullIsError is true, the wrapped query
        // also catches amount IS NULL.
        var condition = director.Process(Context("SQL", "{column} > {max} OR {column} = {label}", "region = 'EU'", true,
            SharedDatabaseTypeEnum.DatabaseType.SqlServer, new RuleInstanceParameter { Name = "max", Value = "100" }, new RuleInstanceParameter { Name = "label", Value = "O'Neil" }));
        // A CUSTOM_SQL definition is a whole query. The expected output replaces {table} with the
        // quoted schema and table, drops the trailing semicolon and wraps the query as subquery
        // rule_rows before the filter is applied.
        var custom = director.Process(Context("CUSTOM_SQL", "SELECT * FROM {table} WHERE {column} < 0;", "region = 'EU'", false,
            SharedDatabaseTypeEnum.DatabaseType.PostgreSQL));
        // The value 1e3 is given for the Number parameter max, and the assertion below expects the
        // director to report failure instead of producing a query.
        var notANumber = director.Process(Context("SQL", "{column} > {max}", null, false,
            SharedDatabaseTypeEnum.DatabaseType.SqlServer, new RuleInstanceParameter { Name = "max", Value = "1e3" }));

        Assert.Equal("[amount] > 100 OR [amount] = 'O''Neil'", condition.Data.RawRuleInstanceQuery);
        // Expected shape for a condition rule: the raw condition in parentheses with OR IS NULL
        // added, then AND with the rule filter in its own parentheses, with lines joined by CRLF.
        Assert.Equal("SELECT *\r\nFROM [sales].[orders]\r\nWHERE (([amount] > 100 OR [amount] = 'O''Neil') OR [amount] IS NULL)\r\n    AND (region = 'EU')",
            condition.Data.RuleInstanceQuery);
        Assert.Equal("SELECT *\r\nFROM (SELECT * FROM \"sales\".\"orders\" WHERE \"amount\" < 0) rule_rows\r\nWHERE region = 'EU'", custom.Data.RuleInstanceQuery);
        Assert.False(notANumber.IsSuccess);
    }

    [Fact]
    public async Task The_failed_rows_query_selects_the_saved_columns_sorted_and_limited()
    {
        // The ids are assigned only when the rows are saved, so they are read back after
        // SaveChangesAsync and used to build the stored settings.
        int amount, customer;
        using (var context = database.NewContext())
        {
            var amountColumn = new Columns { Name = "amount", Datatype = "int" };
            var customerColumn = new Columns { Name = "customer", Datatype = "varchar" };
            context.Columns.AddRange(amountColumn, customerColumn);
            await context.SaveChangesAsync();
            (amount, customer) = (amountColumn.ColumnId, customerColumn.ColumnId);
        }

        using var services = ApplicationServices.For(database, 1);
        using var scope = services.CreateScope();
        var provider = scope.ServiceProvider.GetRequiredService<IFailedRowsQueryProvider>();
        // amount is both a checked column and an additional one, and 999999 matches no saved
        // column. The expected queries list amount once and leave out the unknown id, with
        // customer following amount.
        var providerContext = new FailedRowsQueryProviderContext
        {
            SaveFailedRows = true,
            FailedRowsLimit = 10,
            FailedRowsColumnsId = FailedRowDataFieldsParser.Serialize(new FailedRowDataFields { ColumnFields = [amount] }),
            FailedRowsColumnsAdditional = FailedRowDataFieldsParser.Serialize(new FailedRowDataFields { ColumnFields = [customer, amount, 999999] }),
            FailedRowsColumnsSorting = FailedRowSortFieldsParser.Serialize(new FailedRowSortFields { Columns = [new FailedRowSortField { ColumnId = amount, Descending = true }] })
        };
        // The processed rule query is given directly, so only its wrapping as subquery failed_rows
        // is under test.
        var processed = new InstanceQueryProcessedData { RuleInstanceQuery = "SELECT * FROM t WHERE x < 0" };

        var postgres = provider.Provide(providerContext, SharedDatabaseTypeEnum.DatabaseType.PostgreSQL, processed);
        var sqlServer = provider.Provide(providerContext, SharedDatabaseTypeEnum.DatabaseType.SqlServer, processed);

        // PostgreSQL applies the limit of 10 with a trailing LIMIT clause and SQL Server with TOP
        // (10) after SELECT. Both sort by amount in descending order.
        Assert.Equal("SELECT \"amount\", \"customer\"\r\nFROM (SELECT * FROM t WHERE x < 0) failed_rows\r\nORDER BY \"amount\" DESC\r\nLIMIT 10", postgres.Data.Query);
        Assert.Equal("SELECT TOP (10) [amount], [customer]\r\nFROM (SELECT * FROM t WHERE x < 0) failed_rows\r\nORDER BY [amount] DESC", sqlServer.Data.Query);
    }
}
