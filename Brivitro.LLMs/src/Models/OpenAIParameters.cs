/*
 * Holds the settings for one model call: key, model name, output tokens, temperature and the two
 * penalties. The parameterless constructor leaves strings null and numbers zero. The setters are
 * protected, so only subclasses such as AzureOpenAIParameters can change values later.
 */
namespace Brivitro.LLMs.AIAutodocumentation.Models
{
    public class OpenAIParameters
    {
        public string Model { get; protected set; }
        public int MaxTokens { get; protected set; }
        public double Temperature { get; protected set; }
        public double FrequencyPenalty { get; protected set; }
        public double PresencePenalty { get; protected set; }
        public string ApiKey { get; protected set; }

        public OpenAIParameters() { }

        public OpenAIParameters(string apiKey, string model,int maxTokens, double temperature, double frequencyPenalty, double presencePenalty)
        {
            ApiKey = apiKey;
            Model = model;
            MaxTokens = maxTokens;
            Temperature = temperature;
            FrequencyPenalty = frequencyPenalty;
            PresencePenalty = presencePenalty;
        }


    }
}
