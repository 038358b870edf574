namespace Garmedor.Utility.Extensions.Exception
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// True when the exception itself or one of its inner exceptions (also those of an
        /// AggregateException) is a <typeparamref name="T"/>.
        /// </summary>
        public static bool InnerExceptionContains<T>(this System.Exception exception) where T : System.Exception
        {
            if (exception == null)
            {
                return false;
            }
            if (exception is T)
            {
                return true;
            }
            if (exception is System.AggregateException aggregate)
            {
                foreach (var inner in aggregate.InnerExceptions)
                {
                    if (inner.InnerExceptionContains<T>())
                    {
                        return true;
                    }
                }
            }
            return exception.InnerException.InnerExceptionContains<T>();
        }
    }
}
