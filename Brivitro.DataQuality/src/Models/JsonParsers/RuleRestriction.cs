namespace Brivitro.DataQuality.Models.JsonParsers;

/// <summary>
/// A restriction of a rule definition (an element of dq_rule_definitions.restrictions), e.g. the data types it applies to.
/// </summary>
public class RuleRestriction
{
    public string Name { get; init; }
    public string Value { get; init; }
}
