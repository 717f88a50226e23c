/*
 * Extracts a model name for an Azure OpenAI deployment from an error reply. It sends a POST with
 * no body to the deployment's embeddings route, and when the reply is 400 it reads the name out of
 * the error message. The client owns its HttpClient and CancellationTokenSource and releases both
 * in Dispose. The endpoint and key are fixed at construction.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.LLMs.AIPlatforms.AzureOpenAI
{
    public class AzureOpenAIPlatformClient : IDisposable
    {
        private readonly HttpClient httpClient;
        private readonly CancellationTokenSource cts = new CancellationTokenSource();
        private const string API_VERSION = "2024-06-01";
        private readonly string endpoint;
        private readonly string apiKey;

        public AzureOpenAIPlatformClient(string endpoint, string apiKey)
        {
            this.httpClient = new HttpClient();
            this.endpoint = endpoint;
            this.apiKey = apiKey;
        }
        
        public async Task<string> TryGetChatModelType(string modelId)
        {
            string modelName = string.Empty;
            // Captures the text after "model," and any spaces, up to the first following period.
            // The lazy group stops there, so a message containing "model, abc.def." yields "abc".
            string pattern = @"model,\s*(.*?)\.";

            // TrimEnd keeps a trailing slash on the endpoint from doubling the slash before
            // "openai". A null endpoint throws here.
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, $"{endpoint.TrimEnd('/')}/openai/deployments/{modelId}/embeddings?api-version={API_VERSION}");
            httpRequest.Headers.Add("Api-key", apiKey ?? "");

            // Network failures from SendAsync are not caught and reach the caller.
            var response = await httpClient.SendAsync(httpRequest);

            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                // Missing JSON properties, a body that is not JSON and a null message all land in
                // the empty catch, which leaves the empty result.
                try
                {
                    using JsonDocument errorContentDocument = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
                    var error = errorContentDocument.RootElement
                        .GetProperty("error")
                        .GetProperty("message");
                    var match = Regex.Match(error.GetString(), pattern);

                    if (match.Success)
                    {
                        modelName = match.Groups[1].Value;
                    }
                }
                catch { }

            }

            // An empty string means no name was found, and that includes every status other than
            // 400.
            return modelName;
        }

        public void Dispose()
        {
            cts.Dispose();
            httpClient.Dispose();
        }
    }
}
