using System.Collections.Generic;

namespace Garmedor.Utility.Extensions.Enumerable
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Select and filter in one: yields the result of every item for which <paramref name="selector"/> succeeds.
        /// </summary>
        public static IEnumerable<TOut> TrySelect<TIn, TOut>(this IEnumerable<TIn> source, TryFunc<TIn, TOut> selector)
        {
            foreach (TIn item in source)
                if (selector(item, out TOut result))
                    yield return result;
        }

        /// <summary>
        /// True and the first item that matches <paramref name="predicate"/>, or false and default.
        /// </summary>
        public static bool TryGetFirst<T>(this IEnumerable<T> source, System.Func<T, bool> predicate, out T first)
        {
            foreach (T item in source)
            {
                if (predicate(item))
                {
                    first = item;
                    return true;
                }
            }
            first = default;
            return false;
        }

        /// <summary>
        /// True and the first item, or false and default for an empty sequence.
        /// </summary>
        public static bool TryGetFirst<T>(this IEnumerable<T> source, out T first) => source.TryGetFirst(_ => true, out first);
    }
}
