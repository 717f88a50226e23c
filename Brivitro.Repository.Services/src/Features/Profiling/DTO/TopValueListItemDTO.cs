/*
 * A value with its row count. Note that the constructor takes the count first and the value
 * second.
 */
namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class TopValueListItemDTO
{
    public TopValueListItemDTO(long? rowCount, string value)
    {
        Value = value;
        RowCount = rowCount;
    }

    public string Value { get; set; }
    public long? RowCount { get; set; }
}
