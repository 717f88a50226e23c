using Brivitro.Shared.Enums;

namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;

/// <summary>
/// The checked object: a column with its table, or a table (data set) alone, and the database's dialect.
/// </summary>
public class InstanceQueryProcessingObjectInfo
{
    public string ColumnName { get; init; }
    public int? ColumnId { get; init; }
    public string TableName { get; init; }
    public string TableSchema { get; init; }
    public SharedDatabaseTypeEnum.DatabaseType DatabaseType { get; init; }
}
