/*
 * Tests the Azure OpenAI autodocumentation client and platform client against a local HttpListener
 * bound to a free port. A background loop takes each request, records its path and body under a
 * lock, and replies with the status and answer fields. Each test sets those fields before calling
 * a client and then checks the recorded requests for the URL, token limit and prompt text sent.
 * Dispose stops the listener, which ends the loop.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Brivitro.LLMs.AIAutodocumentation.Clients;
using Brivitro.LLMs.AIAutodocumentation.Enums;
using Brivitro.LLMs.AIAutodocumentation.Models;
using Brivitro.LLMs.AIPlatforms.AzureOpenAI;
using Xunit;

namespace Brivitro.LLMs.Tests;

/// <summary>
/// The AI endpoint can't be reached here: each test starts a local HTTP listener that answers
/// like the chat endpoint and records the request it got.
/// </summary>
public sealed class AIAutodocumentationClientTests : IDisposable
{
    private readonly HttpListener listener = new();
    private readonly string endpoint;
    /// <summary>
    /// Path with query, plus body text, for each request. The Serve loop appends under a lock and
    /// the tests read after their awaited calls.
    /// </summary>
    private readonly List<(string Path, string Body)> requests = new();
    /// <summary>
    /// Read by the loop when a request arrives, so a new value applies to the next request the
    /// client sends.
    /// </summary>
    private int status = 200;
    private string answer;

    public AIAutodocumentationClientTests()
    {
        // Binding to port 0 lets the system choose a free port. The probe is stopped at once so
        // the HttpListener can register a prefix on that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        endpoint = $"http://localhost:{port}/";
        listener.Prefixes.Add(endpoint);
        listener.Start();
        // The serving loop runs on the thread pool for the life of the test object. The task is
        // discarded because it ends by itself once the listener stops.
        _ = Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            // GetContextAsync throws once Dispose stops and closes the listener, and returning
            // there ends the loop.
            try { context = await listener.GetContextAsync(); }
            catch { return; }
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                // The body is read in full and recorded before the reply, so the request is
                // already in the list when the client gets its answer.
                lock (requests) requests.Add((context.Request.Url.PathAndQuery, reader.ReadToEnd()));
            }
            var bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes);
            context.Response.Close();
        }
    }

    /// <summary>
    /// Builds a chat completion with one choice whose message content is the given text. Serialize
    /// quotes and escapes that text so the JSON stays valid whatever it contains.
    /// </summary>
    private static string ChatAnswer(string content) =>
        "{\"id\":\"c1\",\"object\":\"chat.completion\",\"created\":1,\"model\":\"gpt-4o\"," +
        "\"choices\":[{\"index\":0,\"message\":{\"role\":\"assistant\",\"content\":" + System.Text.Json.JsonSerializer.Serialize(content) + "},\"finish_reason\":\"stop\"}]," +
        "\"usage\":{\"prompt_tokens\":10,\"completion_tokens\":5,\"total_tokens\":15}}";

    /// <summary>
    /// The deployment name is expected in the request path and 500 as max_tokens in the body. The
    /// endpoint points at the local listener.
    /// </summary>
    private AzureOpenAIAutodocumentationClient Client(string additionalContext = "Sales data") =>
        new("orders-deployment", 500, 0.2, 0, 0, "test-key", endpoint, additionalContext);

    [Fact]
    public async Task GetDescription_SendsTheTablePromptAndReadsTheAnswer()
    {
        // The raw answer starts with a colon and a space. The expected description has them
        // removed and its first letter capitalised.
        answer = ChatAnswer(": orders placed by customers.");
        using var client = Client();
        var table = new BaseInputModel("17", "Orders", "Table", schema: "dbo", columns: new List<string> { "OrderId", "Total" });

        OutputModel result = await client.GetDescription(table);

        Assert.Equal(AIAutodocumentationErrorEnum.AIAutodocumentationError.None, result.Error);
        Assert.Equal("17", result.Id);
        Assert.Equal("Orders placed by customers.", result.Description);
        var (path, body) = Assert.Single(requests);
        Assert.StartsWith("/openai/deployments/orders-deployment/chat/completions", path);
        // Spaces are removed so the check holds whatever spacing the serializer uses.
        Assert.Contains("\"max_tokens\":500", body.Replace(" ", ""));
        Assert.Contains("Name of table: Orders;", body);
        Assert.Contains("These are column names stored inside table: OrderId, Total, ", body);
        Assert.Contains("Sales data", body);
    }

    [Fact]
    public async Task GetDescription_ErrorsBecomeOutputModelsWithoutARequestWhereNoRoomIsLeft()
    {
        // A wrong key: the provider's text is swapped for the neutral hint.
        status = 401;
        answer = "{\"error\":{\"code\":\"invalid_api_key\",\"message\":\"Incorrect API key provided. You can find your API key at https://platform.openai.com/account/api-keys.\"}}";
        using var client = Client();
        var result = await client.GetDescription(new ColumnInputModel("5", "Total", "decimal", false, "Orders", "Table"));
        Assert.Equal(AIAutodocumentationErrorEnum.AIAutodocumentationError.RequestError, result.Error);
        Assert.Equal("Incorrect API key provided. Please contact your admin or double check the API key in settings.", result.ErrorMessage);
        Assert.Null(result.Description);

        // No input: no request.
        int sent = requests.Count;
        // A null input is expected to give InputError. The request count is compared only after
        // the next case as well.
        Assert.Equal(AIAutodocumentationErrorEnum.AIAutodocumentationError.InputError, (await client.GetDescription(null)).Error);

        // A context that fills the 4096-token window even with the backup prompt: no request.
        using var tooSmall = Client(new string('x', 20000));
        var big = await tooSmall.GetDescription(new BaseInputModel("1", "Orders", "Table"));
        Assert.Equal(AIAutodocumentationErrorEnum.AIAutodocumentationError.TooSmallMaxTokensSet, big.Error);
        // Neither the null input nor the oversized context reached the listener, so the count
        // taken before both is unchanged.
        Assert.Equal(sent, requests.Count);
    }

    [Fact]
    public async Task TryGetChatModelType_ReadsTheModelFromTheDeploymentsError()
    {
        // A 400 response with an OperationNotSupported error. The client is expected to take the
        // model name out of the error message.
        status = 400;
        answer = "{\"error\":{\"code\":\"OperationNotSupported\",\"message\":\"The embeddings operation does not work with the specified model, gpt-4o. Please choose different model and try again.\"}}";
        using var platform = new AzureOpenAIPlatformClient(endpoint, "test-key");

        Assert.Equal("gpt-4o", await platform.TryGetChatModelType("orders-deployment"));
        // The probe goes to the deployment's embeddings route, not to chat completions.
        Assert.StartsWith("/openai/deployments/orders-deployment/embeddings?api-version=", requests.Single().Path);

        status = 404;
        // A different failure, here a 404, is expected to give an empty string rather than throw.
        Assert.Equal(string.Empty, await platform.TryGetChatModelType("missing"));
    }

    /// <summary>
    /// Stops and closes the listener so the port is released and the Serve loop exits after each
    /// test.
    /// </summary>
    public void Dispose()
    {
        listener.Stop();
        listener.Close();
    }
}
