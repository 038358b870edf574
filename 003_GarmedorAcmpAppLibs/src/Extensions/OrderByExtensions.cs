/*
 * Chooses ascending or descending LINQ ordering from a flag, either at once or through a returned
 * function that takes the flag later.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garmedor.Acmp.App.Libs.Extensions
{
    public static class OrderByExtensions
    {
        /// <summary>
        /// Sortiert die Enumeration aufsteigend oder absteigend, je nachdem wie descending ist
        /// </summary>
        public static IOrderedEnumerable<T> GetOrderedEnumerable<T, TKey>(this IEnumerable<T> items, Func<T, TKey> selector, bool descending)
        {
            return descending ? items.OrderByDescending(selector) : items.OrderBy(selector);
        }

        public static Func<bool, IOrderedEnumerable<T>> GetOrderedEnumerable<T, TKey>(this IEnumerable<T> items, Func<T, TKey> selector)
        {
            // Captures items and selector without sorting anything. Sorting happens only when the
            // returned function is called and its result enumerated, so later changes to a
            // captured list are included.
            return descending => items.GetOrderedEnumerable(selector, descending);
        }
    }
}
