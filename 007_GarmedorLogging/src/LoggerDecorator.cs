/*
 * Forwards each entry to a wrapped logger after passing its message through a caller-supplied
 * function, keeping the level, type, data and depth unchanged. The decorator owns the inner
 * logger: disposing the decorator disposes the inner one if it implements IDisposable.
 */
using System;

namespace Garmedor.Logging
{
    /// <summary>
    /// Logger decorator class that allows to wrap messages with additional text (e.g., flag to mark as SICS targeted entry)
    /// </summary>
    public class LoggerDecorator : LoggerBase
	{

		private ILogger logger;
		private Func<string, string> messageWrapper;

        public LoggerDecorator(ILogger logger, Func<string, string> messageWrapper, int byteArrayMaxLength = LoggerConstants.ObjectDumpDefaultByteArrayMaxLength )
            :base( false, byteArrayMaxLength )
		{
			if (logger == null)
			{
				throw new ArgumentNullException("logger");
			}
			if (messageWrapper == null)
			{
				throw new ArgumentNullException("messageWrapper");
			}

			this.logger = logger;
			// Copied once at construction, so later changes on the inner logger are not mirrored
			// here.
			this.LogParameters = logger.LogParameters;
			this.messageWrapper = messageWrapper;
		}

		protected override void WriteEntry(string message, LogEntryLevel level, LogEntryType type, object data, int maxDepth, int byteArrayMaxLength)
		{
            logger.Log(messageWrapper(message), level, type, data, maxDepth);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                (logger as IDisposable)?.Dispose();
			}
		}

	}
}
