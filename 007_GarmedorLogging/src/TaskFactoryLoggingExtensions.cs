using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Garmedor.Logging
{
    /// <summary>
    /// Contains extensions for the TaskFactory. Provides method with automatic exception handling, when they should be logged.
    /// </summary>
    public static class TaskFactoryLoggingExtensions
    {
        /// <summary>
        /// Creates and starts a task.
        /// </summary>
        /// <param name="taskFactory">The task factory instance that is extended by the method.</param>
        /// <param name="action">The delegate object that specified the code why should be executed asynchronously.</param>
        /// <param name="logger">The logger instance that should be used to log exception.</param>
        /// <param name="file">The file where this method is called.(no input is required)</param>
        /// <param name="line">The line where this method is called. </param>
        /// <returns>The new task that has been started. It is of type <see cref="Task"/>.</returns>
        public static Task StartNew(this TaskFactory taskFactory, Action action, ILogger logger,
            [CallerFilePath] string file = LoggerConstants.CallerFilePathNotFound, [CallerLineNumber] int line = LoggerConstants.CallerLineNumberNotFound)
        {
            // The returned task is the continuation, not the action, so it completes normally
            // after a fault is logged and also when the action succeeds.
            return taskFactory.StartNew(action).ContinueWith(t =>
            {
                // t.Exception is an AggregateException that wraps the original exceptions.
                if (t.IsFaulted)
                    LogException(logger, t.Exception, file, line);
            }, TaskContinuationOptions.None);
        }

        /// <summary>
        /// Creates and starts a task.
        /// </summary>
        /// <param name="taskFactory">The task factory instance that is extended by the method.</param>
        /// <param name="action">The delegate object that specified the code why should be executed asynchronously.</param>
        /// <param name="taskCreationOptions">A <see cref="TaskCreationOptions"/> value that controls the behavior of the created Task.
        /// Value must be from the enumeration System.Threading.Tasks.TaskCreationOptions.</param>
        /// <param name="logger">The logger instance that should be used to log exception.</param>
        /// <param name="file">The file where this method is called.(no input is required)</param>
        /// <param name="line">The line where this method is called. </param>
        /// <returns>The new task that has been started. It is of type <see cref="Task"/>.</returns>
        public static Task StartNew(this TaskFactory taskFactory, Action action, TaskCreationOptions taskCreationOptions, ILogger logger,
            [CallerFilePath] string file = LoggerConstants.CallerFilePathNotFound, [CallerLineNumber] int line = LoggerConstants.CallerLineNumberNotFound)
        {
            // Same as the first overload, with the creation options applied to the action's task
            // only.
            return taskFactory.StartNew(action, taskCreationOptions).ContinueWith(t =>
            {
                if (t.IsFaulted)
                    LogException(logger, t.Exception, file, line);
            }, TaskContinuationOptions.None);
        }


        /// <summary>
        /// Creates and starts a task.
        /// </summary>
        /// <param name="taskFactory">The task factory instance that is extended by the method.</param>
        /// <param name="action">The delegate object that specified the code why should be executed asynchronously.</param>
        /// <param name="cancellationToken">The System.Threading.CancellationToken that will be assigned to the new task.</param>
        /// <param name="logger">The logger instance that should be used to log exception.</param>
        /// <param name="file">The file where this method is called.(no input is required)</param>
        /// <param name="line">The line where this method is called. </param>
        /// <returns>The new task that has been started. It is of type <see cref="Task"/>.</returns>
        public static Task StartNew(this TaskFactory taskFactory, Action action, CancellationToken cancellationToken, ILogger logger,
            [CallerFilePath] string file = LoggerConstants.CallerFilePathNotFound, [CallerLineNumber] int line = LoggerConstants.CallerLineNumberNotFound)
        {
            // If the token cancels the action, the continuation does not run, so the returned task
            // is canceled too.
            return taskFactory.StartNew(action, cancellationToken).ContinueWith(t =>
            {
                if (t.IsFaulted)
                    LogException(logger, t.Exception, file, line);
            }, TaskContinuationOptions.NotOnCanceled);
        }

        private static void LogException(ILogger logger, Exception ex, [CallerFilePath] string file = LoggerConstants.CallerFilePathNotFound, [CallerLineNumber] int line = LoggerConstants.CallerLineNumberNotFound)
        {
            // file and line are always passed in, so the caller attributes on this helper never
            // apply.
            logger.LogException(ex, LoggerBase.AppendInfoToMessage("Unhandled Exception in task started", file, line));
        }
    }
}
