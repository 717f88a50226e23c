/*
 * Groups the descriptive attributes of a column: data and item type, source, nullability, identity
 * and computed flags, formula, default, length, position, sort, status and level.
 */
namespace Brivitro.Public.Models.Public.v1.Features.Columns.Responses;

public class ColumnProperties
{
    public string DataType { get; init; }

    public string ItemType { get; init; }

    public string Source { get; init; }

    /// <summary>
    /// Nullable is three-state, so null leaves it unstated, while IsIdentity and IsComputed always
    /// carry a value and read false when unset.
    /// </summary>
    public bool? Nullable { get; init; }

    public bool IsIdentity { get; init; }

    public bool IsComputed { get; init; }

    public string ComputedFormula { get; init; }

    public string DefaultValue { get; init; }

    public string DataLength { get; init; }

    /// <summary>
    /// OrdinalPosition may be null, but Sort and Level are plain ints and read 0 when not set.
    /// </summary>
    public int? OrdinalPosition { get; init; }

    public int Sort { get; init; }

    public string Status { get; init; }

    public int Level { get; init; }
}
