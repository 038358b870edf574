namespace Garmedor.Logging
{
    using System;
    using System.Linq.Expressions;

    using Garmedor.Utility;

	/// <summary>
	/// A null logger that can be used as a default non-null logger when no actual logger is needed.
	///
	/// This logger does not log anything.
	/// </summary>
	public class NullLogger : ILogger
    {
        /// <summary>
        /// A shared instance is enough because no call changes any state except LogParameters,
        /// which every user of Instance then shares.
        /// </summary>
        public static readonly NullLogger Instance = new NullLogger();

		private LoggerPrefixContext prefixContext;

        /// <summary>
        /// Gets or sets a value indicating whether to log the data of the objects/methods.
        /// </summary>
        public bool LogParameters { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NullLogger"/> class.
        /// </summary>
        public NullLogger()
        {
            // One context is created up front and handed out by every PushPrefix call, so no
            // allocation happens per push.
            this.prefixContext = new LoggerPrefixContext(this);
        }

        /// <inheritdoc/>
        public void EnterMethod(string method = LoggerConstants.CallerMemberNameNotFound, LogEntryLevel level = LogEntryLevel.Message, string file = LoggerConstants.CallerFilePathNotFound, object param = null)
        {
        }

        /// <inheritdoc/>
        public void Flush()
        {
        }

        /// <inheritdoc/>
        public void LeaveMethod(string method = LoggerConstants.CallerMemberNameNotFound, LogEntryLevel level = LogEntryLevel.Message, string file = LoggerConstants.CallerFilePathNotFound)
        {
        }

        /// <inheritdoc/>
        public void Log(string message, LogEntryLevel level, LogEntryType type, object data = null, int maxDepth = LoggerConstants.ObjectDumpDefaultMaxDepth)
        {
        }

        /// <inheritdoc/>
        public void LogDebug(string message)
        {
        }

        /// <inheritdoc/>
        public void LogError(string message, string file = LoggerConstants.CallerFilePathNotFound, int line = LoggerConstants.CallerLineNumberNotFound)
        {
        }

        /// <inheritdoc/>
        public void LogException(Exception ex, string message = null, LogEntryLevel level = LogEntryLevel.Error)
        {
        }

        /// <inheritdoc/>
        public void LogFatal(string message, string file = LoggerConstants.CallerFilePathNotFound, int line = LoggerConstants.CallerLineNumberNotFound)
        {
        }

        /// <inheritdoc/>
        public void LogInformation(string message)
        {
        }

        /// <inheritdoc/>
        public void LogMessage(string message, LogEntryLevel level = LogEntryLevel.Message)
        {
        }

        /// <inheritdoc/>
        public void LogObject(object obj, string message = null, LogEntryLevel level = LogEntryLevel.Verbose, int maxDepth = LoggerConstants.ObjectDumpDefaultMaxDepth)
        {
        }

        /// <inheritdoc/>
        public void LogVariable(string variable, object value, LogEntryLevel level = LogEntryLevel.Message)
        {
           }

        /// <inheritdoc/>
        public void LogVerbose(string message)
        {
        }

        /// <inheritdoc/>
        public void LogWarning(string message, string file = LoggerConstants.CallerFilePathNotFound, int line = LoggerConstants.CallerLineNumberNotFound)
        {
        }

        /// <inheritdoc/>
        public void LogWatchedVariable(string variable, LogEntryLevel level)
        {
        }

        /// <inheritdoc/>
        public void Watch(string name, object value)
        {
        }

		/// <inheritdoc/>
		public LoggerPrefixContext PushPrefix(string prefix)
		{
			// Disposing this context calls PopPrefix, which does nothing here, so nesting any
			// number of pushes stays harmless.
			return prefixContext;
		}

		/// <inheritdoc/>
		public void PopPrefix()
		{
		}

	}
}
