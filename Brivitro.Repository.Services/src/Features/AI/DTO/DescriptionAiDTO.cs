/*
 * Records an AI-generated description with who produced it, on which platform, and a creation time
 * marked as UTC.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.LLMs.AIPlatforms;
using System;

namespace Brivitro.Repository.Services.Features.AI.DTO;
public class DescriptionAiDTO
{
    public string Value { get; set; }
    public string DescriptionAiBy { get; set; }
    public AIPlatformEnum.AIPlatform Platform { get; set; }

    [DateTimeUtc]
    public DateTime CreationDate { get; set; }
}
