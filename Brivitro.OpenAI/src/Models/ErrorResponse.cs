/*
 * Error body read when a reply has a non-OK HTTP status. It derives from ChatCompletionResponse so
 * GetRequestAsync can return it through the same type, and OpenAIClient.GetRequest tells it apart
 * by checking the exact runtime type.
 */
using Newtonsoft.Json;

namespace Brivitro.OpenAI.Models
{
    public class ErrorResponse : ChatCompletionResponse
    {
        [JsonProperty("error")]
        public Error Error { get; set; }
    }

    public class Error
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("param")]
        public string Param { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
