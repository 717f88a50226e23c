/*
 * Adds the Azure endpoint to the shared OpenAI parameters; every other value passes to the base
 * constructor unchanged.
 */
namespace Brivitro.LLMs.AIAutodocumentation.Models
{
    public class AzureOpenAIParameters: OpenAIParameters
    {
        public string Endpoint { get; private set; }

        public AzureOpenAIParameters(string apiKey, string model, int maxTokens, double temperature, double frequencyPenalty, double presencePenalty, string endpoint) : base(apiKey, model, maxTokens, temperature, frequencyPenalty, presencePenalty)
        {
            Endpoint = endpoint;
        }
    }
}
