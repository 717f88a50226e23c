/*
 * Wraps any sequence of reference-type items in a response object whose Items property holds the
 * given sequence.
 */
using System.Collections.Generic;

namespace Brivitro.Public.Models.Public.v1.Common;

public class CollectionResponse<T> where T : class
{
    public CollectionResponse(IEnumerable<T> items)
    {
        Items = items;
    }

    public IEnumerable<T> Items { get; init; }
}
