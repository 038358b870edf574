using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Garmedor.Logging
{
    /// <summary>
    /// Base of the concrete loggers: every <see cref="ILogger"/> member ends in one call of <see cref="WriteEntry"/>,
    /// with the current prefix put in front of the message.
    /// </summary>
    public abstract class LoggerBase : ILogger, IDisposable
    {
        private readonly int byteArrayMaxLength;
        private readonly Stack<string> prefixes = new Stack<string>();
        private readonly ConcurrentDictionary<string, object> watches = new ConcurrentDictionary<string, object>();

        /// <inheritdoc/>
        public bool LogParameters { get; set; }

        protected LoggerBase(bool logParameters, int byteArrayMaxLength)
        {
            LogParameters = logParameters;
            this.byteArrayMaxLength = byteArrayMaxLength;
        }

        /// <summary>
        /// Writes one entry; <paramref name="data"/> is to be dumped down to <paramref name="maxDepth"/>.
        /// </summary>
        protected abstract void WriteEntry(string message, LogEntryLevel level, LogEntryType type, object data, int maxDepth, int byteArrayMaxLength);

        /// <summary>
        /// The part of a caller file path after "Projects\" (the whole path when that is missing),
        /// e.g. "C:\Projects\App\Foo.cs" gives "App\Foo.cs".
        /// </summary>
        public static string GetRelevantPathInfo(string file)
        {
            int index = file.IndexOf(@"Projects\");
            if (index != -1)
            {
                return file.Substring(index + @"Projects\".Length);
            }
            return file;
        }

        /// <summary>
        /// The message followed by the caller's relevant path and line, e.g. "failed [App\Foo.cs:12]".
        /// </summary>
        public static string AppendInfoToMessage(string message, string file, int line)
        {
            return $"{message} [{GetRelevantPathInfo(file)}:{line}]";
        }

        /// <inheritdoc/>
        public void Log(string message, LogEntryLevel level, LogEntryType type, object data = null, int maxDepth = LoggerConstants.ObjectDumpDefaultMaxDepth)
        {
            string prefix;
            lock (prefixes)
            {
                prefix = prefixes.Count > 0 ? prefixes.Peek() : null;
            }
            WriteEntry(prefix == null ? message : prefix + " : " + message, level, type, data, maxDepth, byteArrayMaxLength);
        }

        /// <inheritdoc/>
        public void LogMessage(string message, LogEntryLevel level = LogEntryLevel.Message) => Log(message, level, LogEntryType.Message);

        /// <inheritdoc/>
        public void LogFatal(string message, string file = LoggerConstants.CallerFilePathNotFound, int line = LoggerConstants.CallerLineNumberNotFound)
            => LogMessage(AppendInfoToMessage(message, file, line), LogEntryLevel.Fatal);

        /// <inheritdoc/>
        public void LogError(string message, string file = LoggerConstants.CallerFilePathNotFound, int line = LoggerConstants.CallerLineNumberNotFound)
            => LogMessage(AppendInfoToMessage(message, file, line), LogEntryLevel.Error);

        /// <inheritdoc/>
        public void LogWarning(string message, string file = LoggerConstants.CallerFilePathNotFound, int line = LoggerConstants.CallerLineNumberNotFound)
            => LogMessage(AppendInfoToMessage(message, file, line), LogEntryLevel.Warning);

        /// <inheritdoc/>
        public void LogInformation(string message) => LogMessage(message, LogEntryLevel.Message);

        /// <inheritdoc/>
        public void LogDebug(string message) => LogMessage(message, LogEntryLevel.Debug);

        /// <inheritdoc/>
        public void LogVerbose(string message) => LogMessage(message, LogEntryLevel.Verbose);

        /// <inheritdoc/>
        public void LogObject(object obj, string message = null, LogEntryLevel level = LogEntryLevel.Verbose, int maxDepth = LoggerConstants.ObjectDumpDefaultMaxDepth)
            => Log(message, level, LogEntryType.Object, obj, maxDepth);

        /// <inheritdoc/>
        public void LogException(Exception ex, string message = null, LogEntryLevel level = LogEntryLevel.Error)
            => Log(message ?? ex?.Message, level, LogEntryType.Exception, ex);

        /// <inheritdoc/>
        public void EnterMethod(string method = LoggerConstants.CallerMemberNameNotFound, LogEntryLevel level = LogEntryLevel.Message, string file = LoggerConstants.CallerFilePathNotFound, object param = null)
            => Log(GetRelevantPathInfo(file) + "# " + method, level, LogEntryType.EnterMethod, LogParameters ? param : null);

        /// <inheritdoc/>
        public void LeaveMethod(string method = LoggerConstants.CallerMemberNameNotFound, LogEntryLevel level = LogEntryLevel.Message, string file = LoggerConstants.CallerFilePathNotFound)
            => Log(GetRelevantPathInfo(file) + "# " + method, level, LogEntryType.LeaveMethod);

        /// <inheritdoc/>
        public void LogVariable(string variable, object value, LogEntryLevel level = LogEntryLevel.Message)
            => Log(variable + " = " + (value ?? ObjectDumper.NullText), level, LogEntryType.Variable, value);

        /// <inheritdoc/>
        public void LogWatchedVariable(string variable, LogEntryLevel level = LogEntryLevel.Message)
        {
            watches.TryGetValue(variable, out object value);
            LogVariable(variable, value, level);
        }

        /// <inheritdoc/>
        public void Watch(string name, object value) => watches[name] = value;

        /// <inheritdoc/>
        public virtual void Flush()
        {
        }

        /// <inheritdoc/>
        public LoggerPrefixContext PushPrefix(string prefix)
        {
            lock (prefixes)
            {
                prefixes.Push(prefix);
            }
            return new LoggerPrefixContext(this);
        }

        /// <inheritdoc/>
        public void PopPrefix()
        {
            lock (prefixes)
            {
                if (prefixes.Count > 0) prefixes.Pop();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
