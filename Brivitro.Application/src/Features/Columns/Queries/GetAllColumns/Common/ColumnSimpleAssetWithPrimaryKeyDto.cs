/*
 * Extends the simple asset DTO with a column's primary-key flag and optional data type.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Columns.Queries.GetAllColumns.Common;
public class ColumnSimpleAssetWithPrimaryKeyDto : SimpleAssetDTO
{
    public bool IsPrimaryKey { get; init; }
    public string? DataType { get; init; }
}
