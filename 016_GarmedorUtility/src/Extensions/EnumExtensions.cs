using System;
using System.Collections.Generic;

namespace Garmedor.Utility.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Each defined non-zero flag that is set in value, e.g. Password | Token gives Password and Token.
        /// </summary>
        public static IEnumerable<T> GetFlags<T>(this T value) where T : Enum
        {
            foreach (T flag in Enum.GetValues(typeof(T)))
                if (Convert.ToUInt64(flag) != 0 && value.HasFlag(flag))
                    yield return flag;
        }
    }
}
