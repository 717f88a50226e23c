/*
 * Checks that the widget data-set repository's cache tells calls apart by their parameter values.
 * Each call runs in its own DI scope on the shared test database, and the sequence north, south,
 * north must echo each region back unchanged.
 */
using Brivitro.Persistence.Features.Widgets;
using Brivitro.Persistence.Features.Widgets.Interfaces;
using Brivitro.Persistence.Features.Widgets.Models;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.Persistence.Tests;

public class WidgetDataSetsRepositoryTests : IClassFixture<RepositoryDatabaseFixture>, IDisposable
{
    private readonly ServiceProvider services;

    public WidgetDataSetsRepositoryTests(RepositoryDatabaseFixture database)
    {
        services = PersistenceServices.For(database).BuildServiceProvider();
    }

    public void Dispose() => services.Dispose();

    private async Task<object?> FirstValue(string region)
    {
        using var scope = services.CreateScope();
        var repository = scope.ServiceProvider.GetRequiredService<IWidgetDataSetsRepository>();
        var output = await repository.GetWidgetData(new DashboardDataSetEntity { WidgetDataSetId = 7 },
            [new InputParameter("region", region)], "SELECT @region AS region", forceRefreshCache: false);
        return ((IDictionary<string, object?>)Assert.Single(output.Rows))["region"];
    }

    [Fact]
    public async Task A_call_with_other_parameters_does_not_get_the_cached_rows_of_the_first()
    {
        Assert.Equal("north", await FirstValue("north"));
        Assert.Equal("south", await FirstValue("south"));
        Assert.Equal("north", await FirstValue("north"));
    }
}
