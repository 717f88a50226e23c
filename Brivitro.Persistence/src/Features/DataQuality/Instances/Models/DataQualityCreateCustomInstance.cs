/*
 * Carries the fields for creating a custom instance: enable flag, severity, target object ids, and
 * failed-row saving options, with no rule id or parameters.
 */
using Brivitro.Persistence.Features.DataQuality.Common.Enums;

namespace Brivitro.Persistence.Features.DataQuality.Instances.Models;

public class DataQualityCreateCustomInstance
{
    public bool Enabled { get; init; }
    public DataQualitySeverity Severity { get; init; }
    public string ObjectType { get; init; }
    public int ObjectId { get; init; }
    public int? ColumnId { get; init; }
    public int TableId { get; init; }
    public int DatabaseId { get; init; }
    public string DatabaseType { get; init; }
    public bool SaveFailedRows { get; init; }
    /// <summary>
    /// Nullable, unlike the plain int FailedRowsLimit in DataQualityCreateInstance.
    /// </summary>
    public int? FailedRowsLimit { get; init; }
    public string Description { get; init; }
}
