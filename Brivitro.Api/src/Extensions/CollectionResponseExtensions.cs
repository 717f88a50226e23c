/*
 * Converts a persistence CollectionResponse into the public CollectionDTO by passing its Items
 * list straight to the DTO constructor.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Api.Extensions
{
    public static class CollectionResponseExtensions
    {
        public static CollectionDTO<T> ToCollectionDTO<T>(this CollectionResponse<T> items) where T : class
        {
            return new CollectionDTO<T>(items.Items);
        }
    }
}
