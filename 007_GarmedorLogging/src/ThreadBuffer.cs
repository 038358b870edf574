using System.Threading;
using System.Text;

namespace Garmedor.Logging
{
    /// <summary>
    /// Provides buffer object, that can be used for high performance.
    /// For each thread a "copy" of the buffer is created.
    /// This is mainly used for the StringBuilder in the <see cref="Garmedor.Logging.ObjectDumper"/>.
    /// </summary>
    public static class ThreadBuffer
    {
        /// <summary>
        /// Initial capacity of each per-thread builder, in characters.
        /// </summary>
        private const int StringBuilderBaseCapacity = 10240;

        /// <summary>
        /// Returns the current thread buffer
        /// </summary>
        public static ThreadLocal<StringBuilder> StringBuilder { get; } = new ThreadLocal<StringBuilder>(() => new StringBuilder(StringBuilderBaseCapacity));
    }
}
