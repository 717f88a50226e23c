/*
 * Carries one data quality rule definition as plain data: descriptive text fields, the definition
 * and tested-rows-count texts, optional restrictions, and two flags. Every property is init-only
 * except IsBuiltIn, which can be set after construction.
 */
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.Application.Features.DataQuality._Common.Models;

public sealed class DataQualityDefinition
{
    public int Id { get; init; }
    public string? Name { get; init; }
    public string? Type { get; init; }
    public string? Library { get; init; }
    public string? Dimension { get; init; }
    public string? Description { get; init; }
    public string? DataTypes { get; init; }
    public string? ObjectType { get; init; }
    public string? Definition { get; init; }
    public string? TestedRowsCountDefinition { get; init; }
    public bool IsBuiltIn { get; set; }

    public IReadOnlyList<RuleRestriction>? Restrictions { get; init; }

    public bool NullCanBeError { get; init; }
}
