/*
 * Identifies which engine type and platform produced AI-generated content.
 */
using Brivitro.LLMs.AIPlatforms;

namespace Brivitro.Repository.Services.Features.AI.DTO;
public class GeneratedByAIEngineDTO
{
    public string EngineType { get; set; }
    public AIPlatformEnum.AIPlatform Platform { get; set; }
}
