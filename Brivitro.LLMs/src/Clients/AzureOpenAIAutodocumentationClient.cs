/*
 * Targets an Azure OpenAI deployment. It reuses the OpenAI client's settings and max-token
 * handling, but builds its own kernel from endpoint and key and reports a fixed context window
 * instead of looking one up by model.
 */
using System.Net.Http;
using Microsoft.SemanticKernel;
using Microsoft.SemanticKernel.Connectors.AzureOpenAI;

namespace Brivitro.LLMs.AIAutodocumentation.Clients;

public class AzureOpenAIAutodocumentationClient : OpenAIAutodocumentationClient
{
    /// <summary>
    /// Used for every deployment regardless of modelId.
    /// </summary>
    public const int CONTEXT_WINDOW_LENGTH = 4096;

    public AzureOpenAIAutodocumentationClient(string modelId, int maxTokens, double temperature, double frequencyPenalty, double presencePenalty, string apiKey, string endpoint, string additionalContext = null)
        : base(modelId, maxTokens, temperature, frequencyPenalty, presencePenalty, additionalContext)
    {
        // The base constructor chosen takes no key, so this Azure kernel is the only one built;
        // modelId is passed as the deployment name.
        kernel = Kernel
            .CreateBuilder()
            .AddAzureOpenAIChatCompletion(
                modelId,
                endpoint,
                apiKey
            )
            .Build();
    }

    protected override int GetContextWindowLength()
    {
        return CONTEXT_WINDOW_LENGTH;
    }

    protected override PromptExecutionSettings GetPromptExecutionSettings(int maxOutputTokens)
    {
        return new AzureOpenAIPromptExecutionSettings()
        {
            MaxTokens = maxOutputTokens,
            Temperature = Temperature,
            FrequencyPenalty = FrequencyPenalty,
            PresencePenalty = PresencePenalty
        };
    }
}
