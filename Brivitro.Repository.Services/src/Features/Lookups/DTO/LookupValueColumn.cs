/*
 * Pairs a column id with an optional value count, fixed at construction.
 */
namespace Brivitro.Repository.Services.Features.Lookups.DTO;

public class LookupValueColumn
{
    public int ColumnId { get; private set; }
    public long? ValueCount { get; private set; }

    public LookupValueColumn(int columnId, long? valueCount)
    {
        ColumnId = columnId;
        ValueCount = valueCount;
    }
}
