using System;
using System.Collections.Generic;

namespace Brivitro.Helpers.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// True for a null collection and for one without elements.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
            => CollectionExtension.CollectionExtension.IsNullOrEmpty(source);

        public static bool IsListNullOrEmpty<T>(this IEnumerable<T> source)
            => CollectionExtension.CollectionExtension.IsListNullOrEmpty(source);

        /// <summary>
        /// Runs the action on each element in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }

        /// <summary>
        /// A sequence holding the one item.
        /// </summary>
        public static IEnumerable<T> YieldItem<T>(this T item)
        {
            yield return item;
        }
    }
}
