/*
 * Init-only text members shared by custom data quality rule models: definition, name, library and
 * dimension.
 */
namespace Brivitro.Persistence.Features.DataQuality.Rules.Interfaces;

public interface IDataQualityCustomRuleBase
{
	public string Definition { get; init; }
	public string Name { get; init; }
	public string Library { get; init; }
	public string Dimension { get; init; }
}
