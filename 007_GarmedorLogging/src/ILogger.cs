using System;
using System.Runtime.CompilerServices;

using Garmedor.Utility;

namespace Garmedor.Logging
{
    /// <summary>
    /// Interface class for logging entries and operations.
    ///
    /// Provides methods for logging entries and structured entries for the major Log entry levels.
    /// </summary>
    public interface ILogger
    {

        /// <summary>
        /// Log entry of the given message with the level and type
        /// </summary>
        /// <param name="message">The log message</param>
        /// <param name="level">The log level determines the priority of this entry.</param>
        /// <param name="type">The type of the message/log entry.</param>
        /// <param name="data">Optional data that could be logged</param>
        /// <param name="maxDepth">The depth of the data serialization</param>
        void Log(string message, LogEntryLevel level, LogEntryType type, object data = null, int maxDepth = LoggerConstants.ObjectDumpDefaultMaxDepth);

        /// <summary>
        /// Log a log entry with specified log level.
        /// </summary>
        /// <param name="message">The log message</param>
        /// <param name="level">Log level for this entry.</param>
        void LogMessage(string message, LogEntryLevel level = LogEntryLevel.Message);

        /// <summary>
        /// Log a fatal error at the Fatal level.
        /// </summary>
        /// <param name="message">The message of this log entry.</param>
        /// <param name="file"> File path of the file calling this method (should not be used manually)</param>
        /// <param name="line">Line number of the file calling this method (should not be used manually)</param>
        void LogFatal(string message, [CallerFilePath] string file = LoggerConstants.CallerFilePathNotFound, [CallerLineNumber] int line = LoggerConstants.CallerLineNumberNotFound);

        /// <summary>
        /// Log an error at the Error level.
        /// </summary>
        /// <param name="message">The message of this log entry.</param>
        /// <param name="file"> File path of the file calling this method (should not be used manually)</param>
        /// <param name="line">Line number of the file calling this method (should not be used manually)</param>
        void LogError(string message, [CallerFilePath] string file = LoggerConstants.CallerFilePathNotFound, [CallerLineNumber] int line = LoggerConstants.CallerLineNumberNotFound);

        /// <summary>
        /// Log a warning at the Warning level.
        /// </summary>
        /// <param name="message">The message of this log entry.</param>
        /// <param name="file"> File path of the file calling this method (should not be used manually)</param>
        /// <param name="line">Line number of the file calling this method (should not be used manually)</param>
        void LogWarning(string message, [CallerFilePath] string file = LoggerConstants.CallerFilePathNotFound, [CallerLineNumber] int line = LoggerConstants.CallerLineNumberNotFound);

        /// <summary>
        /// Log information regarding the status at the Info log level.
        /// </summary>
        /// <param name="message">The message of this log entry.</param>
        void LogInformation(string message);

        /// <summary>
        /// Log debugging information at the Debug log level.
        /// </summary>
        /// <param name="message">The message of this log entry.</param>
        void LogDebug(string message);

        /// <summary>
        /// Log debugging information at the Verbose log level.
        /// </summary>
        /// <param name="message">The message of this log entry.</param>
        void LogVerbose(string message);

        /// <summary>
        /// Log an object, by default at the Verbose log level.
        /// </summary>
        /// <param name="obj">The object to be serialized to log output.</param>
        /// <param name="message">Optional message to log before the object is serialized.</param>
        /// <param name="level">Optional log level for this entry.</param>
        /// <param name="maxDepth">Optional maximum depth parameter to serialization.</param>
        void LogObject(object obj, string message = null, LogEntryLevel level = LogEntryLevel.Verbose, int maxDepth = LoggerConstants.ObjectDumpDefaultMaxDepth);

        /// <summary>
        /// Log an exception in the logger.
        /// </summary>
        /// <param name="ex">The exception that occured.</param>
        /// <param name="message">An optional message to be logged before the exception is serialized.</param>
        /// <param name="level">The optional log level the exception is logged with.</param>
        void LogException(Exception ex, string message = null, LogEntryLevel level = LogEntryLevel.Error);

        /// <summary>
        /// Log the entry into a method.
        /// </summary>
        /// <param name="method">Name of the entered method (should not be used manually)</param>
        /// <param name="level">The optional log level the entry is logged with.</param>
        /// <param name="file">File path of the file calling this method (should not be used manually)</param>
        /// <param name="param">Optional parameter data of the method.</param>
        void EnterMethod([CallerMemberName] string method = LoggerConstants.CallerMemberNameNotFound, LogEntryLevel level = LogEntryLevel.Message, [CallerFilePath] string file = LoggerConstants.CallerFilePathNotFound, object param = null);

        /// <summary>
        /// Log the exit from a method.
        /// </summary>
        /// <param name="method">Name of the left method (should not be used manually)</param>
        /// <param name="level">The optional log level the entry is logged with.</param>
        /// <param name="file">File path of the file calling this method (should not be used manually)</param>
        void LeaveMethod([CallerMemberName] string method = LoggerConstants.CallerMemberNameNotFound, LogEntryLevel level = LogEntryLevel.Message, [CallerFilePath] string file = LoggerConstants.CallerFilePathNotFound);

        /// <summary>
        /// Log a variable that is part of a control flow using the logger object.
        /// </summary>
        /// <param name="variable">The name of the variable to be logged.</param>
        /// <param name="value">The value of the variable to be logged.</param>
        /// <param name="level">The optional log level the variable is logged with.</param>
        void LogVariable(string variable, object value, LogEntryLevel level = LogEntryLevel.Message);

        /// <summary>
        /// Log the current value of a stored variable with the help of the Watch method.
        /// </summary>
        /// <param name="variable">The name of the watched variable to be logged.</param>
        /// <param name="level">The optional log level the watched variable is logged with.</param>
        void LogWatchedVariable(string variable, LogEntryLevel level = LogEntryLevel.Message);

        /// <summary>
        /// Puts a watch on a variable to be logged at a later point in time during execution of a method.
        /// </summary>
        /// <param name="name">Name of the variable</param>
        /// <param name="value">Value of the variable</param>
        void Watch(string name, object value);

        /// <summary>
        /// Ensures that all messages at the time of the function call are written into the log file.
        ///
        /// Useful when hard crashes are going to happen in the science run.
        /// </summary>
        void Flush();

		/// <summary>
		/// Pushes a message prefix for tagging log entries.
		/// While the return value is alive (until Dispose is called), all following log entries use this tag as prefix.
		/// The nested usage is possible as well, but only the most recent tag is used at a given time.
		///
		/// Usage is sample:
		/// using (logger.PushPrefix("SPECIAL"))
		/// {
		///		logger.Log("test");
		///		-> output: "SPECIAL : test"
		/// }
		/// </summary>
		/// <param name="prefix">The prefix to use for following log entries.</param>
		LoggerPrefixContext PushPrefix(string prefix);

		/// <summary>
		/// Removes the most recent log entry prefix.
		/// This function should not be used in normal circumstances, since the <see cref="LoggerPrefixContext">
		/// takes care of the cleanup by itself.
		/// </summary>
		void PopPrefix();

		/// <summary>
		/// A read/write property that represents the current setting of the LogParameter flag,
		/// which determines whether detailed object information should be logged.
		/// </summary>
		bool LogParameters { get; set; }


    }
}
