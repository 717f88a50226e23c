/*
 * Carries the input for creating a rule-based instance: the rule id with its parameters and
 * filter, the target object ids, severity, and the failed-row capture settings.
 */
using Brivitro.Persistence.Features.DataQuality.Common.Enums;

namespace Brivitro.Persistence.Features.DataQuality.Instances.Models;

public class DataQualityCreateInstance
{
    public int RuleId { get; init; }
    public string Parameters { get; init; }
    public string Filter { get; init; }
    public bool Enabled { get; init; }
    public DataQualitySeverity Severity { get; init; }
    public string Description { get; init; }
    public int ObjectId { get; init; }
    public string ObjectType { get; init; }
    /// <summary>
    /// A plain int, so an unset limit reaches the consumer as 0 rather than as null.
    /// </summary>
    public int FailedRowsLimit { get; init; }
    public string FailedRowsColumnsIds { get; init; }
    public string FailedRowsColumnsAdditional { get; init; }
    public string FailedRowsColumnsSorting { get; init; }
    public bool SaveFailedRows { get; init; }
    public int? ColumnId { get; init; }
    public int TableId { get; init; }
    public int DatabaseId { get; init; }
    public bool NullIsError { get; init; }
}
