using System;
using System.Collections.Generic;
using System.Linq;

namespace Garmedor.Utility
{
    /// <summary>
    /// Helpers for enum types.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// All defined values of T in declaration order.
        /// </summary>
        public static IEnumerable<T> GetValues<T>() where T : Enum => Enum.GetValues(typeof(T)).Cast<T>();
    }
}
