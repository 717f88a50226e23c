using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Brivitro.Application.Features.DataQuality.Columns.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualityInstances;
using Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRows;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Common.Enums;
using Brivitro.Public.Models.Public.v1.Common;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// Dashboard widgets, data classification and data quality on seed B. The data-quality routes are behind a licence
/// filter: their handlers run through the API's own registration.
/// </summary>
public class DashboardsClassificationQualityTests(SeedB api) : IClassFixture<SeedB>
{
    private Task<Result<TResponse>> Handle<TRequest, TResponse>(TRequest request) where TRequest : IRequest<Result<TResponse>>
        => api.Send(services => services.GetRequiredService<IRequestHandler<TRequest, Result<TResponse>>>().Handle(request, default));

    [Fact]
    public async Task VisualizationAnswersItsTypeAndAMissingOneIsNotFound()
    {
        var client = api.Client();

        var widget = await client.GetFromJsonAsync<JsonElement>("/api/Visualizations/1");
        Assert.Equal(1, widget.GetProperty("visualizationId").GetInt32());
        Assert.Equal("BAR", widget.GetProperty("type").GetString());

        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/api/Visualizations/99")).StatusCode);
    }

    [Fact]
    public async Task ClassifiedDataByValueAndByFieldAnswer()
    {
        var client = api.Client();

        var byValue = await client.GetAsync("/api/DataClassification/1/value/PII");
        var byField = await client.GetAsync("/api/DataClassification/1/field/1");

        Assert.True(byValue.IsSuccessStatusCode, await byValue.Content.ReadAsStringAsync());
        Assert.True(byField.IsSuccessStatusCode, await byField.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task QualityInstancesCarryTheirLastRunAndFailedRowsTheirDates()
    {
        // The run statuses and saved row values as the repository keeps them (OK, FAIL, ERROR; a list of column values).
        using (var context = api.Database.NewContext())
        {
            await context.Database.ExecuteSqlRawAsync("UPDATE dbo.dq_rule_runs SET status = CASE WHEN failed_rows > 0 THEN 'FAIL' ELSE 'OK' END; " +
                "UPDATE dbo.dq_failed_rows SET row_values = {0}", "[{\"columnId\":1011,\"value\":\"7\"},{\"columnId\":1012,\"value\":null}]");
        }

        var instances = await Handle<GetDataQualityInstancesQuery, CollectionResponse<DataQualityColumnInstance>>(new GetDataQualityInstancesQuery());
        var email = Assert.Single(instances.Value.Items, instance => instance.InstanceInfo.InstanceId == 1);
        Assert.Equal(DataQualityStatus.FAIL, email.LastInstanceRun.Status);
        Assert.Equal(95, email.LastInstanceRun.Validity);
        Assert.Equal(new DateTime(2026, 12, 2, 1, 0, 0, DateTimeKind.Utc), email.LastInstanceRun.StartDate);

        var failed = await Handle<GetDataQualityFailedRowsQuery, CollectionResponse<GetDataQualityFailedRowsResponse>>(new GetDataQualityFailedRowsQuery { InstanceId = 1 });
        var row = Assert.Single(failed.Value.Items);
        Assert.Equal(new DateTime(2026, 12, 2, 1, 0, 0, DateTimeKind.Utc), row.LastSeen);
        Assert.Equal(new[] { 1011, 1012 }, row.Values.Select(value => value.ColumnId));
    }
}
