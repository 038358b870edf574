namespace Garmedor.Utility.Extensions.Object
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Pattern match as an extension: true and the cast value when <paramref name="obj"/> is a <typeparamref name="T"/>,
        /// otherwise false and default (null is never a T).
        /// </summary>
        public static bool Is<T>(this object obj, out T value)
        {
            if (obj is T t)
            {
                value = t;
                return true;
            }
            value = default;
            return false;
        }

        /// <summary>
        /// The object as a sequence of one item.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<T> Yield<T>(this T item)
        {
            yield return item;
        }
    }
}
