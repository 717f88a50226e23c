/*
 * Flat row shape for listing and counting rules. Restrictions stays as unparsed text and Id comes
 * from RuleId. IsBuiltIn alone has a public setter.
 */
namespace Brivitro.Persistence.Features.DataQuality.Rules.Models;

public class DataQualityRuleDefinitionRaw
{
    public int Id { get; init; }
    public string Name { get; init; }
    public string Type { get; init; }
    public string DataTypes { get; init; }
    public string ObjectType { get; init; }
    public string Library { get; init; }
    public string Dimension { get; init; }
    public string Description { get; init; }
    public string Restrictions { get; init; }
    public string Definition { get; init; }
    public string TestedRowsCountDefinition { get; init; }
    public bool IsBuiltIn { get; set; }
    public bool NullCanBeError { get; init; }
}
