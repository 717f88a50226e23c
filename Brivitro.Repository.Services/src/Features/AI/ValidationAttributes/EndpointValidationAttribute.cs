/*
 * Validates Endpoint against the whole EngineDTO rather than the attribute's value argument. Any
 * other model type fails outright; otherwise an endpoint is demanded only when the Platform string
 * resolves to AzureOpenAI, so a null or empty endpoint passes for every other platform.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.LLMs.AIPlatforms;
using Brivitro.Repository.Services.Features.AI.DTO;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.AI.ValidationAttributes;

public class EndpointValidationAttribute : ValidationAttribute
{
    protected override ValidationResult IsValid(object value, ValidationContext validationContext)
    {
        EngineDTO model = validationContext.ObjectInstance as EngineDTO;
        if (model == null)
        {
            return new ValidationResult("Validation model is not EngineDTO");
        }

        if (AIPlatformEnum.GetValue(model.Platform) == AIPlatformEnum.AIPlatform.AzureOpenAI && model.Endpoint.IsNullOrEmpty())
        {
            return new ValidationResult("Endpoint is required");
        }
        return ValidationResult.Success;
    }
}
