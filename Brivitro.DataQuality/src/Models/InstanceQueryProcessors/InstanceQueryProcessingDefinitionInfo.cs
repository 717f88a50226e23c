using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;

/// <summary>
/// The rule definition an instance is made from (mapped from the stored definition).
/// </summary>
public class InstanceQueryProcessingDefinitionInfo
{
    public int RuleId { get; init; }
    public string RuleName { get; init; }
    public string Type { get; init; }
    public string RuleDefinition { get; init; }
    public IReadOnlyList<RuleDefinitionParameter> Parameters { get; init; }
    public string LikePattern { get; init; }
    public bool NullCanBeError { get; init; }
}
