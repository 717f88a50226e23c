/*
 * Builds an AI description DTO from the description text, a JSON record of the generating engine
 * and an optional creation date.
 */
using Brivitro.LLMs.AIAutodocumentation.Enums;
using Brivitro.Repository.Services.Features.AI.DTO;
using System;
using System.Text.Json;

namespace Brivitro.Repository.Services.Services
{
    /// <summary>
    /// Encapsulates logic for constructing <see cref="DescriptionAiDTO"/> from raw description values, metadata, and timestamps.
    /// </summary>
    public static class DescriptionAiDTOBuilder
    {
        public static DescriptionAiDTO Build(string value, string descriptionBy, DateTime? creationDate)
        {
            // Blank text returns null before the engine JSON is read, so descriptionBy is ignored
            // in that case.
            if (string.IsNullOrWhiteSpace(value))
                return null;

            var dto = new DescriptionAiDTO { Value = value };

            // descriptionBy must hold JSON for the engine record; a null string or malformed JSON
            // makes the deserializer throw.
            var engineData = JsonSerializer.Deserialize<GeneratedByAIEngineDTO>(descriptionBy);

            if (!string.IsNullOrWhiteSpace(engineData.EngineType))
            {
                // Known engine identifiers are replaced by their model display name. If that
                // lookup throws, the raw engine type is kept, so unknown engines still appear, and
                // Platform is copied in both paths.
                try
                {
                    dto.DescriptionAiBy = OpenAIModelEnum.GetDisplayName(OpenAIModelEnum.GetValue(engineData.EngineType));
                    dto.Platform = engineData.Platform;
                }
                catch
                {
                    dto.DescriptionAiBy = engineData.EngineType;
                    dto.Platform = engineData.Platform;
                }
            }

            if (creationDate.HasValue)
                dto.CreationDate = creationDate.Value;

            return dto;
        }
    }
}
