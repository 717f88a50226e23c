using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;

/// <summary>
/// The values one rule instance gives: its parameters, its row filter (SQL condition) and whether NULL fails.
/// </summary>
public class InstanceQueryProcessingInstanceInfo
{
    public IReadOnlyList<RuleInstanceParameter> Parameters { get; init; }
    public string RuleFilter { get; init; }
    public bool NullIsError { get; init; }
}
