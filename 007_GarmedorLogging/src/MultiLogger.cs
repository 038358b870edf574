using System;

namespace Garmedor.Logging
{
    /// <summary>
    /// Hands each entry to several loggers (e.g. one per target), in the given order.
    /// </summary>
    public class MultiLogger : LoggerBase
    {
        private readonly ILogger[] loggers;

        public MultiLogger(params ILogger[] loggers)
            : base(false, LoggerConstants.ObjectDumpDefaultByteArrayMaxLength)
        {
            this.loggers = loggers ?? throw new ArgumentNullException(nameof(loggers));
        }

        protected override void WriteEntry(string message, LogEntryLevel level, LogEntryType type, object data, int maxDepth, int byteArrayMaxLength)
        {
            foreach (ILogger logger in loggers)
                logger.Log(message, level, type, data, maxDepth);
        }

        public override void Flush()
        {
            foreach (ILogger logger in loggers)
                logger.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (ILogger logger in loggers)
                    (logger as IDisposable)?.Dispose();
        }
    }
}
