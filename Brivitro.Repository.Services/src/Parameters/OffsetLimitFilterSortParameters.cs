/*
 * Adds a free-form sort string to the generic paging and filter input.
 */
namespace Brivitro.Repository.Services.Parameters;

public class OffsetLimitFilterSortParameters<TFilterKey> : OffsetLimitFilterParameters<TFilterKey>
{
    public string Sort { get; set; }
}
