/*
 * Pairs a sequence of items with a boolean IsMoreItems flag for paged results.
 */
namespace Brivitro.Repository.Services.DTO;

public class PagginationResult<T>
{
    public IEnumerable<T> Items { get; set; }
    public bool IsMoreItems { get; set; }
}
