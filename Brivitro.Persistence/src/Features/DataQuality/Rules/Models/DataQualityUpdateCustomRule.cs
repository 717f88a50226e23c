/*
 * Carries the editable fields of a custom SQL rule for an update. The rule id travels separately,
 * and the repository sets the remaining fields.
 */
using Brivitro.Persistence.Features.DataQuality.Rules.Interfaces;

namespace Brivitro.Persistence.Features.DataQuality.Rules.Models;

public class DataQualityUpdateCustomRule : IDataQualityCustomRuleBase
{
    public string Name { get; init; }
    public string ObjectType { get; init; }
    public string Library { get; init; }
    public string Dimension { get; init; }
    public string Definition { get; init; }
    public string TestedRowsCountDefinition { get; init; }
}
