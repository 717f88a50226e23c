/*
 * Validates EngineType against the whole EngineDTO, ignoring the value argument. Any other model
 * type fails outright; otherwise an engine type is demanded only when the Platform string resolves
 * to OpenAI, so it may be empty for other platforms.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.LLMs.AIPlatforms;
using Brivitro.Repository.Services.Features.AI.DTO;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.AI.ValidationAttributes;

public class EngineTypeValidationAttribute : ValidationAttribute
{
    protected override ValidationResult IsValid(object value, ValidationContext validationContext)
    {
        EngineDTO model = validationContext.ObjectInstance as EngineDTO;
        if (model == null)
        {
            return new ValidationResult("Validation model is not EngineDTO");

        }

        if (AIPlatformEnum.GetValue(model.Platform) == AIPlatformEnum.AIPlatform.OpenAI && model.EngineType.IsNullOrEmpty())
        {
            return new ValidationResult("Engine type is required");
        }
        return ValidationResult.Success;
    }
}
