using Brivitro.DataQuality.Models.FailedRows.Providers;

namespace Brivitro.DataQuality.Interfaces;

/// <summary>
/// Reads from the repository the columns that a failed-rows query selects.
/// </summary>
public interface IFailedRowsRepositoryDataProvider
{
    List<ColumnQueryData> GetColumnsQueryData(int[] columnIds);
}
