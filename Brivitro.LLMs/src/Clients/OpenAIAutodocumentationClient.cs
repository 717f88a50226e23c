/*
 * Holds the settings for an OpenAI chat model and supplies them to the base client: MaxTokens as
 * the token limit, a context window looked up from the model id, and temperature and penalties in
 * each request's execution settings. Only the constructor taking an apiKey builds a kernel; the
 * others just store values.
 */
using System.Net.Http;
using Brivitro.LLMs.AIAutodocumentation.Enums;
using Microsoft.SemanticKernel;
using Microsoft.SemanticKernel.Connectors.OpenAI;

namespace Brivitro.LLMs.AIAutodocumentation.Clients;

public class OpenAIAutodocumentationClient : AIAutodocumentationClient
{
    public string Model { get; protected set;  }
    public int MaxTokens { get; protected set;  }
    public double Temperature { get; protected set;  }
    public double FrequencyPenalty { get; protected set;  }
    public double PresencePenalty { get; protected set; }

    /// <summary>
    /// Leaves every setting at its default and kernel null, for subclasses that fill them in.
    /// </summary>
    public OpenAIAutodocumentationClient()
    {
    }

    public OpenAIAutodocumentationClient(
        string modelId,
        int maxTokens,
        double temperature,
        double frequencyPenalty,
        double presencePenalty,
        string additionalContext = null)
        : base(additionalContext)
    {
        Model = modelId;
        MaxTokens = maxTokens;
        Temperature = temperature;
        FrequencyPenalty = frequencyPenalty;
        PresencePenalty = presencePenalty;
    }
    
    public OpenAIAutodocumentationClient(
        string modelId,
        int maxTokens,
        double temperature,
        double frequencyPenalty,
        double presencePenalty,
        string apiKey,
        string additionalContext = null)
        : this(modelId, maxTokens, temperature, frequencyPenalty, presencePenalty, additionalContext)
    {
        // Built after the chained constructor has already stored the settings.
        kernel = Kernel
            .CreateBuilder()
            .AddOpenAIChatCompletion(
                modelId,
                apiKey
            )
            .Build();
    }

    protected override int GetMaxTokens()
    {
        return MaxTokens;
    }

    protected override int GetContextWindowLength()
    {
        // The model id is converted to an OpenAIModelEnum value, which is then mapped to its
        // window length.
        return OpenAIModelEnum.GetContextWindowLength(OpenAIModelEnum.GetValue(Model));
    }
    
    protected override PromptExecutionSettings GetPromptExecutionSettings(int maxOutputTokens)
    {
        // MaxTokens here is the per-request budget from ModelRequest, not the MaxTokens property.
        return new OpenAIPromptExecutionSettings()
        {
            MaxTokens = maxOutputTokens,
            Temperature = Temperature,
            FrequencyPenalty = FrequencyPenalty,
            PresencePenalty = PresencePenalty
        };
    }
}
