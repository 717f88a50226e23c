/*
 * Describes an AI platform and the engines it offers; each engine carries its own platform value,
 * display data and default token count.
 */
using System.Collections.Generic;
using static Brivitro.LLMs.AIPlatforms.AIPlatformEnum;

namespace Brivitro.Repository.Services.Features.AI.DTO;

public class AIPlatformDTO
{
    public AIPlatform Platform { get; set; }
    public IEnumerable<AvailableEngineDTO> Engines { get; set; }
}

public class AvailableEngineDTO
{
    public string Type { get; set; }
    public string Name { get; set; }
    public string Icon { get; set; }
    public AIPlatform Platform { get; set; }
    public int DefaultTokens { get; set; }
}
