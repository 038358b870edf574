using System;
using Microsoft.Extensions.Logging;

namespace Garmedor.Logging.Microsoft
{
    /// <summary>
    /// A Microsoft.Extensions.Logging logger that writes into a Garmedor logger: levels are translated by
    /// <see cref="Extensions.ToLogEntryLevel"/>, scopes become log prefixes.
    /// </summary>
    public class LoggerWrapper : global::Microsoft.Extensions.Logging.ILogger
    {
        private readonly ILogger internalLogger;

        public LoggerWrapper(ILogger internalLogger)
        {
            this.internalLogger = internalLogger ?? throw new ArgumentNullException(nameof(internalLogger));
        }

        public IDisposable BeginScope<TState>(TState state) where TState : notnull
        {
            return internalLogger.PushPrefix(state.ToString());
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            return logLevel != LogLevel.None;
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel)) return;

            string message = formatter != null ? formatter(state, exception) : state?.ToString();
            if (exception != null)
                internalLogger.LogException(exception, message, logLevel.ToLogEntryLevel());
            else
                internalLogger.LogMessage(message, logLevel.ToLogEntryLevel());
        }
    }
}
