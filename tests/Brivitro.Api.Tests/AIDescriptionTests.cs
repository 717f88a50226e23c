/*
 * Checks AI description generation end to end. An engine row is saved whose endpoint is a local
 * HttpListener answering every request with one fixed chat-completion body, then the API's
 * generate endpoint is called for table 101, and the description and the single request path the
 * listener saw are checked. The description is then sent to the put endpoint and read back from
 * the table row. The listener's background loop and the test share the paths list, and Dispose
 * closes the listener, which ends that loop.
 */
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Brivitro.LLMs.AIPlatforms;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Shared.Enums;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// An Azure OpenAI engine whose endpoint setting points at a listener of this test on 127.0.0.1, answering like the
/// chat endpoint of the service.
/// </summary>
public sealed class AIDescriptionTests(SeedB api) : IClassFixture<SeedB>, IDisposable
{
    /// <summary>
    /// xUnit makes a new instance of the class for each test, so each test has its own listener.
    /// </summary>
    private readonly HttpListener listener = new();
    /// <summary>
    /// Written by the background loop and read by the test, hence the lock around the add.
    /// </summary>
    private readonly List<string> paths = new();

    private string StartListener(string description)
    {
        // Binding to port 0 makes the OS pick a free port; the probe is stopped at once so the
        // HttpListener can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string endpoint = $"http://127.0.0.1:{port}/";
        listener.Prefixes.Add(endpoint);
        listener.Start();
        // JsonSerializer.Serialize turns the description into a quoted, escaped JSON string, so
        // any text keeps the body valid JSON.
        string answer = "{\"id\":\"c1\",\"object\":\"chat.completion\",\"created\":1,\"model\":\"gpt-4o\",\"choices\":[{\"index\":0," +
            "\"message\":{\"role\":\"assistant\",\"content\":" + JsonSerializer.Serialize(description) + "},\"finish_reason\":\"stop\"}]," +
            "\"usage\":{\"prompt_tokens\":10,\"completion_tokens\":5,\"total_tokens\":15}}";
        // Not awaited: the loop answers requests until GetContextAsync fails, which happens once
        // Dispose closes the listener; neither the path nor the body of a request changes the
        // answer.
        _ = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch { return; }
                // The path is recorded before the answer is written, so once the API call returns
                // the list already holds it.
                lock (paths) paths.Add(context.Request.Url.AbsolutePath);
                var bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes);
                context.Response.Close();
            }
        });
        return endpoint;
    }

    [Fact]
    public async Task GeneratedDescriptionOfATableComesFromTheEngineEndpointAndIsStored()
    {
        string endpoint = StartListener("Orders placed by customers.");
        // Name is the deployment that must appear in the request path checked below; the listener
        // never looks at the token.
        var engine = new ConfigurationAIEngines
        {
            Name = "orders-deployment", EngineType = "gpt-4o", Platform = AIPlatformEnum.GetName(AIPlatformEnum.AIPlatform.AzureOpenAI),
            MaxTokens = 500, Temperature = 0.2, AuthenticationToken = "test-key", Endpoint = endpoint, LastModificationDate = DateTime.Now,
        };
        // Saved and its context disposed before the API call, so the engine has its generated id
        // and the API's own context can find it.
        using (var context = api.Database.NewContext())
        {
            context.ConfigurationAIEngines.Add(engine);
            await context.SaveChangesAsync();
        }
        var client = api.Client();

        var generated = await client.GetFromJsonAsync<JsonElement>(
            $"/api/Ai/generate-ai-description?id=101&objectClass=Table&engineId={engine.ConfigurationAIEngineId}");
        string description = generated.GetProperty("description").GetString();
        Assert.Equal("Orders placed by customers.", description);
        // Exactly one request may reach the listener, and it must target the chat completions path
        // of the named deployment.
        Assert.StartsWith("/openai/deployments/orders-deployment/chat/completions", Assert.Single(paths));

        var stored = await client.PostAsJsonAsync("/api/Ai/put-ai-descriptions", new PutAiDescriptionCommand
        {
            ObjectsToUpdate = new[] { new AIDescriptionObject { ObjectId = 101, ObjectType = SharedObjectTypeEnum.ObjectType.Table, Value = description } },
            GeneratedByAIEngine = new GeneratedByAIEngineDTO { EngineType = engine.EngineType, Platform = AIPlatformEnum.AIPlatform.AzureOpenAI },
        });
        Assert.Equal(HttpStatusCode.OK, stored.StatusCode);

        // A fresh context reads the row from the database rather than from entities an earlier
        // context tracked.
        using var check = api.Database.NewContext();
        var table = check.Tables.Single(t => t.TableId == 101);
        Assert.Equal("Orders placed by customers.", table.DescriptionAi);
        Assert.Contains("gpt-4o", table.DescriptionAiBy);
    }

    public void Dispose()
    {
        listener.Close();
    }
}
