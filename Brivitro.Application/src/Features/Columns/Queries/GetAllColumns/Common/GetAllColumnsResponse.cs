/*
 * Pairs one column DTO with a simple DTO describing its parent asset.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Columns.Queries.GetAllColumns.Common;

public class GetAllColumnsResponse
{
    public ColumnSimpleAssetWithPrimaryKeyDto Column { get; init; } = null!;
    public SimpleAssetDTO Parent { get; init; } = null!;
}
