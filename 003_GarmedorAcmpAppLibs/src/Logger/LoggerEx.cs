/*
 * Switchable logging front end: every call is forwarded to one current target, either the wrapped
 * LoggerBase or NullLogger.Instance, so turning logging off swaps the target rather than testing a
 * flag on each call. The wrapped logger can be replaced at run time. The replacement takes over
 * the current on/off state, and the old logger is disposed after the swap. Each construction also
 * publishes a static decorator over the new instance, which is given a "[Static] " message prefix.
 */
using Garmedor.Logging;
using System;
using System.Runtime.CompilerServices;

namespace Garmedor.Acmp.App.Libs.Logger
{
    public class LoggerEx : ILoggerEx
    {
        /// <summary>
        /// Kept while inactive so that IsActive can switch back to it; it is null until the
        /// constructor's UpdateLogger call.
        /// </summary>
        private LoggerBase activeLogger;

        /// <summary>
        /// Replaced on every construction, so it is built on the most recently created LoggerEx.
        /// </summary>
        public static ILogger Instance { get; private set; }

        public bool IsActive
        {
            get => !ReferenceEquals(logger, NullLogger.Instance);
            set => logger = value ? activeLogger : NullLogger.Instance;
        }

        /// <summary>
        /// Goes to the current target, so a value set while inactive lands on NullLogger.Instance
        /// and not on the wrapped logger.
        /// </summary>
        public bool LogParameters
        {
            get => logger.LogParameters; 
            set => logger.LogParameters = value;
        }

        /// <summary>
        /// Target of every forwarded call; it starts as NullLogger.Instance, so IsActive reads
        /// false until logging is activated.
        /// </summary>
        private ILogger logger = NullLogger.Instance;

        public LoggerEx(LoggerBase logger, bool active = true)
        {
            if (logger == null) throw new ArgumentNullException(nameof(logger));

            Instance = new LoggerDecorator(this, m => $"[Static] {m}");

            // UpdateLogger must run first so that activeLogger is set when active switches the
            // target; with active false the target stays NullLogger.Instance.
            UpdateLogger(logger);
            IsActive = active;
        }

        public void UpdateLogger(LoggerBase newLogger)
        {
            var oldLogger = activeLogger;
            activeLogger = newLogger;
            // Re-applies the current state: when active, the target moves to the new logger; when
            // inactive, it stays NullLogger.Instance.
            IsActive = IsActive;

            if (oldLogger == null)
                return;

            // Disposed only after the target has moved off it; the constructor's first call has no
            // old logger to dispose.
            oldLogger.Dispose();
        }

        /// <summary>
        /// Caller-info parameters are filled in at the caller's call site, so the forwarded names
        /// identify whoever called LoggerEx; the bracketed defaults apply only where the compiler
        /// supplies no caller information.
        /// </summary>
        public void EnterMethod([CallerMemberName] string method = "[" + nameof(CallerMemberNameAttribute) + "]", LogEntryLevel level = LogEntryLevel.Debug, [CallerFilePath] string file = "[" + nameof(CallerFilePathAttribute) + "]", object param = default)
        {
            logger.EnterMethod(method, level, file, param);
        }

        public void LeaveMethod([CallerMemberName] string method = "[" + nameof(CallerMemberNameAttribute) + "]", LogEntryLevel level = LogEntryLevel.Debug, [CallerFilePath] string file = "[" + nameof(CallerFilePathAttribute) + "]")
        {
            logger.LeaveMethod(method, level, file);
        }

        public void Log(string message, LogEntryLevel level, LogEntryType type, object data = default, int maxDepth = LoggerConstants.ObjectDumpDefaultMaxDepth)
        {
            logger.Log(message, level, type, data, maxDepth);
        }

        public void LogDebug(string message)
        {
            logger.LogDebug(message);
        }

        public void LogError(string message, [CallerFilePath] string file = "[" + nameof(CallerFilePathAttribute) + "]", [CallerLineNumber] int line = LoggerConstants.CallerLineNumberNotFound)
        {
            logger.LogError(message, file, line);
        }

        public void LogException(Exception ex, string message = default, LogEntryLevel level = LogEntryLevel.Error)
        {
            logger.LogException(ex, message, level);
        }

        public void LogFatal(string message, [CallerFilePath] string file = "[" + nameof(CallerFilePathAttribute) + "]", [CallerLineNumber] int line = LoggerConstants.CallerLineNumberNotFound)
        {
            logger.LogFatal(message, file, line);
        }

        public void LogInformation(string message)
        {
            logger.LogInformation(message);
        }

        public void LogMessage(string message, LogEntryLevel level = LogEntryLevel.Debug)
        {
            logger.LogMessage(message, level);
        }

        public void LogObject(object obj, string message = default, LogEntryLevel level = LogEntryLevel.Verbose, int maxDepth = LoggerConstants.ObjectDumpDefaultMaxDepth)
        {
            logger.LogObject(obj, message, level, maxDepth);
        }

        public void LogVariable(string variable, object value, LogEntryLevel level = LogEntryLevel.Debug)
        {
            logger.LogVariable(variable, value, level);
        }

        public void LogVerbose(string message)
        {
            logger.LogVerbose(message);
        }

        public void LogWarning(string message, [CallerFilePath] string file = "[" + nameof(CallerFilePathAttribute) + "]", [CallerLineNumber] int line = LoggerConstants.CallerLineNumberNotFound)
        {
            logger.LogWarning(message, file, line);
        }

        public void LogWatchedVariable(string variable, LogEntryLevel level = LogEntryLevel.Debug)
        {
            logger.LogWatchedVariable(variable, level);
        }

        public void PopPrefix()
        {
            logger.PopPrefix();
        }

        public LoggerPrefixContext PushPrefix(string prefix)
        {
            return logger.PushPrefix(prefix);
        }

        public void Watch(string name, object value)
        {
            logger.Watch(name, value);
        }

        public void Flush()
        {
            logger.Flush();
        }
    }
}
