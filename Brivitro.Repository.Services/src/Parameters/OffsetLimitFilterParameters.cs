/*
 * Generic form of the paging-with-filter input, where each caller chooses its own filter key type.
 */
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Parameters;

public class OffsetLimitFilterParameters<TFilterKey> : OffsetLimitParameters
{
    public IDictionary<TFilterKey, string> Filter { get; set; }
    public Enums.OrderByEnum Order { get; set; }
}
