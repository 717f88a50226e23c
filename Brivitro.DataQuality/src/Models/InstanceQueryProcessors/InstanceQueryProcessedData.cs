namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;

/// <summary>
/// RawRuleInstanceQuery is the definition with its variables filled in; RuleInstanceQuery is the query
/// returning the rows that fail the rule.
/// </summary>
public class InstanceQueryProcessedData
{
    public string RuleInstanceQuery { get; init; }
    public string RawRuleInstanceQuery { get; init; }
}
