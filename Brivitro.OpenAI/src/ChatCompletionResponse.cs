/*
 * Newtonsoft.Json mapping for the body of a chat completion reply: the outer object, its list of
 * choices, each choice's message and an optional function call. OpenAIClient.GetRequest reads only
 * the first choice's Message.Content; the other fields are kept as they were deserialized.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.OpenAI
{
    public class ChatCompletionResponse
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("object")]
        public string Object { get; set; }

        [JsonProperty("created")]
        public int Created { get; set; }

        [JsonProperty("model")]
        public string Model { get; set; }

        /// <summary>
        /// The JSON "choices" array is exposed under the name Response.
        /// </summary>
        [JsonProperty("choices")]
        public List<ChatResponse> Response { get; set; }

        [JsonProperty("usage")]
        public Usage Usage { get; set; }
    }

    public class ChatResponse
    {
        [JsonProperty("index")]
        public string Index { get; set; }

        [JsonProperty("message")]
        public Message Message { get; set; }

        [JsonProperty("finish_reason")]
        public string FinishReason { get; set; }
    }

    public class Message
    {
        [JsonProperty("role")]
        public string Role { get; set; }

        [JsonProperty("content")]
        public string Content{ get; set; }

        /// <summary>
        /// Stays null when the reply has no "function_call" field.
        /// </summary>
        [JsonProperty("function_call")]
        public FunctionCall FunctionCall { get; set; }
    }

    public class FunctionCall
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("arguments")]
        public string Arguments { get; set; }
    }
}
