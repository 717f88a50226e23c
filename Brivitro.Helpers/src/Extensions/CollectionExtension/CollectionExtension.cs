using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Helpers.Extensions.CollectionExtension
{
    public static class CollectionExtension
    {
        /// <summary>
        /// True for a null collection and for one without elements; a collection with a count is not enumerated.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            if (source == null)
                return true;
            if (source is ICollection collection)
                return collection.Count == 0;
            if (source is ICollection<T> typedCollection)
                return typedCollection.Count == 0;
            return !source.Any();
        }

        public static bool IsListNullOrEmpty<T>(this IEnumerable<T> source) => IsNullOrEmpty(source);
    }
}
