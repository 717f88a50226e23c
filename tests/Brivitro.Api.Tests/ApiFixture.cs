using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text.Json.Nodes;
using Brivitro.Api.Authorization.JWT;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Settings.Cryptography;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// The API as Program builds it (the real Startup and its registrations), served in memory over a repository database
/// of its own on the PostgreSQL stand-in, seeded with the rows of one file of Seed/ and its permission cache computed.
/// Seed A: users alice (1, Admin role on the repository) and bob (2, a group that may view database 1), databases shop,
/// hr and a glossary. Seed B: alice (1) and bob (2, viewer of database 1), lineage, data quality, classification,
/// profiling, workflows, dashboards and change history.
/// </summary>
public abstract class ApiFixture : IDisposable
{
    public RepositoryDatabaseFixture Database { get; } = new();

    public TestServer Server { get; }

    protected ApiFixture(string seed)
    {
        if (seed != null)
        using (var context = Database.NewContext())
        {
            var connection = context.Database.GetDbConnection();
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Seed", seed));
            command.ExecuteNonQuery();
        }

        Server = new TestServer(Program.CreateWebHostBuilder(new[] { "--protocol", "http", "--port", "5000" })
            .ConfigureAppConfiguration((_, config) => config.AddInMemoryCollection(new Dictionary<string, string>
            {
                ["DefaultConnection:ConnectionString"] = SimpleAES.GetEncrypted(Database.ConnectionString),
            })));
        Send(services => services.GetRequiredService<IPermissionRecalculationService>().RecalculateAll()).GetAwaiter().GetResult();
    }

    /// <summary>A sign-in token as BaseUserSessionsService issues it, signed with the configured key.</summary>
    public string Token(string login, int id)
    {
        var handler = new JwtSecurityTokenHandler();
        var key = Tokens.GetTokensKey(Server.Services.GetRequiredService<IConfiguration>());
        return handler.WriteToken(handler.CreateToken(new SecurityTokenDescriptor
        {
            Subject = new ClaimsIdentity(new[] { new Claim(ClaimTypes.NameIdentifier, Guid.NewGuid().ToString()), new Claim(ClaimTypes.Name, login), new Claim("id", id.ToString()) }),
            Expires = DateTime.UtcNow.AddMinutes(15),
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256Signature),
        }));
    }

    /// <summary>An HTTP client signed in as the given user (alice, 1 by default).</summary>
    public HttpClient Client(string login = "alice", int id = 1)
    {
        var client = Server.CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token(login, id));
        return client;
    }

    /// <summary>The JSON answer of a GET that succeeds.</summary>
    public static async Task<JsonNode> Get(HttpClient client, string url)
    {
        var response = await client.GetAsync(url);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonNode.Parse(await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Runs a job in a request scope of the API's own service registration, as a request of the given user would
    /// (the current-user services read the token of the request): for handlers behind a licence filter.
    /// </summary>
    public async Task<T> Send<T>(Func<IServiceProvider, Task<T>> job, string login = "alice", int id = 1)
    {
        using var scope = Server.Services.CreateScope();
        var accessor = scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>();
        var previous = accessor.HttpContext;
        accessor.HttpContext = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
        accessor.HttpContext.Request.Headers.Authorization = "Bearer " + Token(login, id);
        try
        {
            return await job(scope.ServiceProvider);
        }
        finally
        {
            accessor.HttpContext = previous;
        }
    }

    public Task Send(Func<IServiceProvider, Task> job, string login = "alice", int id = 1)
        => Send(async services => { await job(services); return true; }, login, id);

    /// <summary>
    /// A MediatR request's own handler, as the API registers it, in a request scope of the given user; the pipeline's
    /// licence authorizers stay out (for handlers behind a licence filter).
    /// </summary>
    public Task<T> Handle<T>(IRequest<T> request, string login = "alice", int id = 1) => Send(services =>
    {
        var handlerType = typeof(IRequestHandler<,>).MakeGenericType(request.GetType(), typeof(T));
        return (Task<T>)handlerType.GetMethod("Handle").Invoke(services.GetRequiredService(handlerType), new object[] { request, CancellationToken.None });
    }, login, id);

    public void Dispose()
    {
        Server.Dispose();
        Database.Dispose();
    }
}

public sealed class SeedA() : ApiFixture("api-seed-a.sql");

public sealed class SeedB() : ApiFixture("api-seed-b.sql");

/// <summary>A new repository as stubs/SqlServer/start.sh makes it, with no seed.</summary>
public sealed class NoSeed() : ApiFixture(null);
