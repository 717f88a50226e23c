/*
 * Carries the caller-supplied fields for a new custom SQL rule. The repository sets the type,
 * flags and description itself.
 */
using Brivitro.Persistence.Features.DataQuality.Rules.Interfaces;

namespace Brivitro.Persistence.Features.DataQuality.Rules.Models;

public class DataQualityCreateCustomRule : IDataQualityCustomRuleBase
{
    public string Name { get; init; }
    public string ObjectType { get; init; }
    public string Library { get; init; }
    public string Dimension { get; init; }
    public string Definition { get; init; }
    public string TestedRowsCountDefinition { get; init; }
}
