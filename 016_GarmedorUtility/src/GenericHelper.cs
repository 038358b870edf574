using System;
using System.Linq;

namespace Garmedor.Utility
{
    /// <summary>
    /// Helpers for generic types.
    /// </summary>
    public static class GenericHelper
    {
        /// <summary>
        /// The type name with its generic arguments, e.g. "List<Dictionary<String, Int32>>" instead of "List`1".
        /// </summary>
        public static string GetNameWithArgs(Type type)
        {
            if (!type.IsGenericType) return type.Name;
            string name = type.Name;
            int tick = name.IndexOf('`');
            if (tick >= 0) name = name.Substring(0, tick);
            return $"{name}<{string.Join(", ", type.GetGenericArguments().Select(GetNameWithArgs))}>";
        }

        public static string GetNameWithArgs<T>() => GetNameWithArgs(typeof(T));
    }
}
