using System.Net;
using System.Text.Json;
using Brivitro.Api;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// The API as Program builds it (appsettings.json of the binary folder, the real Startup), served in memory.
/// </summary>
public class ApiStartTests
{
    [Fact]
    public async Task Host_AnswersHealthAndRefusesACallWithoutToken()
    {
        using var server = new TestServer(Program.CreateWebHostBuilder(new[] { "--protocol", "http", "--port", "5000" }));
        using var client = server.CreateClient();

        var health = await client.GetAsync("/health");
        using var report = JsonDocument.Parse(await health.Content.ReadAsStringAsync());
        var checks = report.RootElement.GetProperty("checks");
        // No licence exists and none is made: the licence check fails, so the whole report is unhealthy (503).
        Assert.Equal(HttpStatusCode.ServiceUnavailable, health.StatusCode);
        Assert.Equal("Unhealthy", checks.GetProperty("license_check").GetProperty("status").GetString());
        // The stand-in answers: the database check gets past the connection (a repository with no version row yet
        // is reported unstable, one made by the Repository Creator healthy).
        string database = checks.GetProperty("database_connection_check").GetProperty("data").GetProperty("status").GetString();
        Assert.Contains(database, new[] { "DATABASE_CONNECTION_HEALTHY", "DATABASE_REPOSITORY_UNSTABLE" });

        var refused = await client.GetAsync("/api/WorkflowStatuses/table/statuses");
        Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
    }

    [Fact]
    public async Task Development_ServesTheSwaggerDocument()
    {
        using var server = new TestServer(Program.CreateWebHostBuilder(new[] { "--protocol", "http", "--port", "5000" }).UseEnvironment("Development"));
        using var client = server.CreateClient();

        var document = await client.GetAsync("/swagger/v1/swagger.json");
        Assert.Equal(HttpStatusCode.OK, document.StatusCode);
    }
}
