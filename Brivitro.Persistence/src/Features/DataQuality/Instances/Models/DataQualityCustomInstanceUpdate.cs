/*
 * Carries the replacement values for an existing custom instance identified by Id, including its
 * rule, target ids, severity and failed-row settings.
 */
using Brivitro.Persistence.Features.DataQuality.Common.Enums;

namespace Brivitro.Persistence.Features.DataQuality.Instances.Models;

public sealed class DataQualityCustomInstanceUpdate
{
    /// <summary>
    /// Shares its storage with InstanceId: if an initializer sets both, whichever is written last
    /// wins.
    /// </summary>
    public int Id { get; init; }
    /// <summary>The instance's id under the name the repository uses: the same value as Id.</summary>
    public int InstanceId { get => Id; init => Id = value; }
    public int RuleId { get; init; }
    public bool Enabled { get; init; }
    public DataQualitySeverity Severity { get; init; }
    public string ObjectType { get; init; }
    public int ObjectId { get; init; }
    public int? ColumnId { get; init; }
    public int TableId { get; init; }
    public int DatabaseId { get; init; }
    public string DatabaseType { get; init; }
    public string Description { get; init; }
    public bool SaveFailedRows { get; init; }
    public int? FailedRowsLimit { get; init; }
    public string FailedRowsColumnsIds { get; init; }
}
