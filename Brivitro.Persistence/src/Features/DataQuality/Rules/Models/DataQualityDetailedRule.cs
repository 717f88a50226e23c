/*
 * Holds one rule definition, with Parameters and Restrictions held as parsed lists rather than
 * stored text. AutoMapper projection from DqRuleDefinitions fills it, matching the remaining
 * members by name.
 */
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.Persistence.Features.DataQuality.Rules.Models;

public sealed class DataQualityDetailedRule
{
    public int RuleId { get; init; }
    public string Name { get; init; }
    public string Library { get; init; }
    public string ObjectType { get; init; }
    public string Type { get; init; }
    public string DataTypes { get; init; }
    public string Dimension { get; init; }
    public string Definition { get; init; }
    public IReadOnlyList<RuleDefinitionParameter> Parameters { get; init; }
    public string LikePattern { get; init; }
    public string ClrFunctionName { get; init; }
    public string Description { get; init; }
    public IReadOnlyList<RuleRestriction> Restrictions { get; init; }
    public bool SavingFailedRowsEnabled { get; init; }
    public bool IsBuiltIn { get; init; }
    public bool NullCanBeError { get; init; }
}
