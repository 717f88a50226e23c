namespace Brivitro.DataQuality.Models.JsonParsers;

/// <summary>
/// The value given to a rule parameter by one rule instance (an element of dq_rule_instances.parameters).
/// </summary>
public class RuleInstanceParameter
{
    public string Name { get; init; }
    public string Value { get; init; }
}
