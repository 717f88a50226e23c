/*
 * Newtonsoft.Json mapping for a text completion reply, whose choices carry plain "text" rather
 * than a chat message. It also declares the Usage token counts.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.OpenAI
{
    public class CompletionResponse
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("object")]
        public string Object { get; set; }

        [JsonProperty("created")]
        public int Created { get; set; }

        [JsonProperty("model")]
        public string Model { get; set; }

        [JsonProperty("choices")]
        public List<Response> Response { get; set; }

        [JsonProperty("usage")]
        public Usage Usage { get; set; }
    }

    public class Response
    {
        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("index")]
        public string Index { get; set; }

        /// <summary>
        /// Nullable so a JSON null deserializes to null instead of raising a conversion error.
        /// </summary>
        [JsonProperty("logprobs")]
        public int? Logprobs { get; set; }

        [JsonProperty("finish_reason")]
        public string FinishReason { get; set; }
    }

        /// <summary>
        /// Token counts reported by the service; also used as the type of
        /// ChatCompletionResponse.Usage.
        /// </summary>
        public class Usage
    {
        [JsonProperty("prompt_tokens")]
        public string PromptTokens { get; set; }

        [JsonProperty("completion_tokens")]
        public string CompletionTokens { get; set; }

        [JsonProperty("total_tokens")]
        public int TotalTokens { get; set; }
    }
}
