using System;

namespace Garmedor.Utility.Extensions.Safe
{
    public static class SafeExtensions
    {
        /// <summary>
        /// Calls <paramref name="func"/> on the input; true and its result, or false and default
        /// after handing the exception to <paramref name="onException"/>.
        /// </summary>
        public static bool TryGet<TIn, TOut>(this TIn input, Func<TIn, TOut> func, Action<System.Exception> onException, out TOut result)
        {
            try
            {
                result = func(input);
                return true;
            }
            catch (System.Exception ex)
            {
                onException?.Invoke(ex);
                result = default;
                return false;
            }
        }
    }
}
