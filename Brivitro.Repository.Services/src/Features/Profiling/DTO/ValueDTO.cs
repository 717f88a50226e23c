/*
 * One row of a values list. Header rows nest their child rows in Values, and the flags mark
 * header, bottom and summary rows. The constructor gives every row an empty, non-null child list.
 */
namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class ValueDTO
{
    public ValueDTO()
    {
        Values = Array.Empty<ValueDTO>();
    }

    public decimal? Percentage { get; set; }
    public long? RowCount { get; set; }
    public string Value { get; set; }
    public IEnumerable<ValueDTO> Values { get; set; }
    public bool IsHeaderRow { get; set; }
    public bool IsBottomHeaderRow { get; set; }
    public bool IsSummaryHeaderRow { get; set; }
    //unique id for fast access for needed rows
    public string Id { get; set; }
}
