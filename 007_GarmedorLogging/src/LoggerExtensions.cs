using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Garmedor.Logging
{
    /// <summary>
    /// Contains extensions for the ILogger interface.
    /// </summary>
    public static class LoggerExtensions
    {
        /// <summary>
		/// Writes a message together with attached data to the log at the Message level.
		/// </summary>
		/// <param name="logger">The logger instance that is extended by the method.</param>
		/// <param name="message">Message sent to the logger.</param>
		/// <param name="data">The object to write to the log.</param>
		public static void LogMessage(this ILogger logger, string message, object data)
		{
			// The message is logged at the Message level with type Message, and maxDepth keeps the
			// ILogger default of 3.
			logger.Log(message, LogEntryLevel.Message, LogEntryType.Message, data);
		}

		/// <summary>
		/// Creates and starts a stopwatch that can be used to trace the time needed for an arbitrary part of code.
		/// </summary>
		/// <param name="logger">The logger instance that is extended by the method.</param>
		/// <param name="methodName">The method name to log. If not set it is determined automatically using the <see cref="CallerMemberNameAttribute"/>.</param>
		/// <param name="filePath">The caller file path. If not set it is determined automatically using the <see cref="CallerFilePathAttribute"/>.</param>
		/// <returns>A <see cref="TimeTrace"/> object. Execution is timed and logged until it is disposed by this object.</returns>
		public static TimeTrace Time(this ILogger logger, [CallerMemberName] string methodName = LoggerConstants.CallerMemberNameNotFound, [CallerFilePath] string filePath = LoggerConstants.CallerFilePathNotFound)
        {
            // The caller must dispose the returned TimeTrace, usually with a using block; the
            // duration is only logged on Dispose.
            return TimeTrace.Create( logger, methodName, filePath );
        }

        /// <summary>
		/// Executes the delegate provided as argument, while the execution is timed with <see cref="TimeTrace"/>.
		/// </summary>
		/// <typeparam name="T">The return type to the call can be any type.</typeparam>
		/// <param name="logger">The logger instance that is extended by the method.</param>
		/// <param name="call">The prewritten delegate for the call to execute.</param>
		/// <param name="filePath">The caller file path. If not set it is determined automatically using the <see cref="CallerFilePathAttribute"/>.</param>
		/// <returns>The return value of the call Func is returned as result of this function call.</returns>
		public static T TimeWrap<T>(this ILogger logger, Expression<Func<T>> call, [CallerFilePath] string filePath = LoggerConstants.CallerFilePathNotFound)
        {
            // The label is the caller's file path plus the invoked method's name, taken from the
            // expression tree, not the caller member name.
            return TimeTrace.Wrap<T>( call, logger, filePath );
        }

        /// <summary>
		/// Executes the delegate provided as argument, while the execution is timed with <see cref="TimeTrace"/>.
		/// </summary>
		/// <param name="logger">The logger instance that is extended by the method.</param>
		/// <param name="call">The prewritten delegate for the call to execute.</param>
		/// <param name="filePath">The caller file path. If not set it is determined automatically using the <see cref="CallerFilePathAttribute"/>.</param>
		public static void TimeWrap(this ILogger logger, Expression<Action> call, [CallerFilePath] string filePath = LoggerConstants.CallerFilePathNotFound)
        {
            // The expression is compiled on every call, so this costs more than calling the
            // delegate directly in hot paths.
            TimeTrace.Wrap( call, logger, filePath );
        }

        /// <summary>
		/// Executes the task delegate provided as argument, while the execution is timed with <see cref="TimeTrace"/>.
		/// </summary>
		/// <param name="logger">The logger instance that is extended by the method.</param>
		/// <param name="asyncCall">The prewritten delegate to the task to execute.</param>
		/// <param name="filePath">The caller file path. If not set it is determined automatically using the <see cref="CallerFilePathAttribute"/>.</param>
		public static Task TimeWrapAsync(this ILogger logger, Expression<Func<Task>> asyncCall, [CallerFilePath] string filePath = LoggerConstants.CallerFilePathNotFound)
        {
            // The returned task completes when the awaited call completes, and the time logged
            // covers the whole asynchronous run.
            return TimeTrace.WrapAsync( asyncCall, logger, filePath );
        }
        /// <summary>
		/// Executes the task delegate provided as argument, while the execution is timed with <see cref="TimeTrace"/>.
		/// </summary>
		/// <param name="logger">The logger instance that is extended by the method.</param>
		/// <param name="asyncCall">The prewritten deleagte to the task to execute.</param>
		/// <param name="filePath">The caller file path. If not set it is determined automatically using the <see cref="CallerFilePathAttribute"/>.</param>
		public static Task<T> TimeWrapAsync<T>(this ILogger logger, Expression<Func<Task<T>>> asyncCall, [CallerFilePath] string filePath = LoggerConstants.CallerFilePathNotFound)
        {
            // If the wrapped task faults, the duration is still logged before the exception
            // reaches the caller.
            return TimeTrace.WrapAsync<T>( asyncCall, logger, filePath );
        }
    }
}
