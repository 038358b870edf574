/*
 * Connects Microsoft.Extensions.Logging to the one internal logger given at construction, and each
 * category gets a fresh wrapper around it.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Garmedor.Logging.Microsoft
{
    public class ProxyLoggingProvider : ILoggerProvider
    {
        private readonly ILogger internalLogger;

        public ProxyLoggingProvider(ILogger internalLogger)
        {
            this.internalLogger = internalLogger ?? throw new ArgumentNullException(nameof(internalLogger));
        }

        public global::Microsoft.Extensions.Logging.ILogger CreateLogger(string categoryName)
        {
            // categoryName is ignored, so all categories log the same way.
            return new LoggerWrapper(internalLogger);
        }

        /// <summary>
        /// Leaves the supplied internal logger undisposed.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
