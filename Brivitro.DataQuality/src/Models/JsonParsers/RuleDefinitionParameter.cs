using Brivitro.DataQuality.Enums;

namespace Brivitro.DataQuality.Models.JsonParsers;

/// <summary>
/// A parameter that a rule definition declares (an element of dq_rule_definitions.parameters).
/// </summary>
public class RuleDefinitionParameter
{
    public string Name { get; init; }
    public RuleParameterType Type { get; init; }
}
