namespace Brivitro.DataQuality.Enums;

/// <summary>
/// The kind of value a rule parameter takes (stored as its name in the rule's parameters JSON).
/// </summary>
public enum RuleParameterType
{
    Text,
    Number,
    List
}
