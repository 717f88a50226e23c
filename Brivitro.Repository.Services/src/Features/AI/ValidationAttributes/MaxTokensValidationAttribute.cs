/*
 * Checks MaxTokens against a limit that depends on the engine's platform, read from the enclosing
 * EngineDTO.
 */
using Brivitro.LLMs.AIAutodocumentation.Enums;
using Brivitro.LLMs.AIPlatforms;
using Brivitro.Repository.Services.Features.AI.DTO;
using System;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.AI.ValidationAttributes;
public class MaxTokensValidationAttribute : ValidationAttribute
{
    protected override ValidationResult IsValid(object value, ValidationContext validationContext)
    {
        EngineDTO model = validationContext.ObjectInstance as EngineDTO;
        if (model == null)
        {
            return new ValidationResult("Validation model is not EngineDTO");
        }

        // The limit is computed before range checking, so an unsupported platform surfaces as the
        // ArgumentException from GetMaxTokensForModel instead of a validation result.
        int maxTokens = GetMaxTokensForModel(model);
        // Bounds are inclusive: for Azure OpenAI, 4096 passes and 4097 fails with "Value must be
        // between 0 and 4096"; negative values always fail.
        var rangeAttribue = new RangeAttribute(0, maxTokens);
        if (!rangeAttribue.IsValid(value))
        {
            return new ValidationResult($"Value must be between 0 and {maxTokens}");
        }
        return ValidationResult.Success;
    }

    private static int GetMaxTokensForModel(EngineDTO model)
    {
        switch (AIPlatformEnum.GetValue(model.Platform))
        {
            case AIPlatformEnum.AIPlatform.OpenAI:
                // The engine type string is parsed to a model, and that model's context window
                // length becomes the cap.
                return OpenAIModelEnum.GetContextWindowLength(OpenAIModelEnum.GetValue(model.EngineType));

            case AIPlatformEnum.AIPlatform.AzureOpenAI:

                //https://learn.microsoft.com/en-us/azure/ai-services/openai/concepts/models#o-series-models-version-20240917-and-20241217
                //As Azure does not provide maximum tokens amount for each engine type, we will use the default value
                return 4096;
            default:
                throw new ArgumentException($"Provided platform ({model.Platform}) is not supported.");
        }
    }
}
