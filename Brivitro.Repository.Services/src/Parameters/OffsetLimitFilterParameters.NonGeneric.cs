/*
 * Offset and limit paging extended with a filter map keyed by collection filter kinds, plus a sort
 * order.
 */
using Brivitro.Repository.Services.Enums;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Parameters;

public class OffsetLimitFilterParameters : OffsetLimitParameters
{
    public IDictionary<CollectionFilters, string> Filter { get; set; }
    public OrderByEnum Order { get; set; }
}
