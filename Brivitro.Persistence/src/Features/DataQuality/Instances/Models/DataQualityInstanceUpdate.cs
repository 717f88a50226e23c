/*
 * Carries the replacement values for an existing rule-based instance identified by InstanceId:
 * rule, optional column, parameters, filter, severity and failed-row settings.
 */
using Brivitro.Persistence.Features.DataQuality.Common.Enums;

namespace Brivitro.Persistence.Features.DataQuality.Instances.Models;

public sealed class DataQualityInstanceUpdate
{
    public int InstanceId { get; init; }
    public int RuleId { get; init; }
    public int? ColumnId { get; init; }
    /// <summary>
    /// Not carried by the create models or by the custom-instance update.
    /// </summary>
    public bool UseOnlyCompleteStatistics { get; init; }
    public string Parameters { get; init; }
    public string Filter { get; init; }
    public bool Enabled { get; init; }
    public DataQualitySeverity Severity { get; init; }
    public string Description { get; init; }
    public string FailedRowsColumnsIds { get; init; }
    public string FailedRowsColumnsAdditional { get; init; }
    public string FailedRowsColumnsSorting { get; init; }
    public bool SaveFailedRows { get; init; }
    /// <summary>
    /// Nullable here, while the create model's limit is a plain int.
    /// </summary>
    public int? FailedRowsLimit { get; init; }
    public bool NullIsError { get; init; }
}
