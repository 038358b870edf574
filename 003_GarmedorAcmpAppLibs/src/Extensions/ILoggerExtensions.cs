/*
 * Lets a method log its entry and exit with a single using statement. TrackMethod builds a tracker
 * that logs entry when it is created and exit when it is disposed. The compiler fills in the
 * caller's member name and file path. Exit is logged even when the tracked block throws, because
 * disposal runs either way.
 */
using Garmedor.Logging;
using System;
using System.Runtime.CompilerServices;

namespace Garmedor.Acmp.App.Libs.Extensions
{
    public static class ILoggerExtensions
    {
        private class MethodTracker : IDisposable
        {
            private readonly ILogger logger;
            private readonly string method;
            private readonly LogEntryLevel level;
            private readonly string file;

            public MethodTracker(ILogger logger, [CallerMemberName]string method= "[CallerMemberName]", LogEntryLevel level= LogEntryLevel.Debug, [CallerFilePath]string file = "[CallerFilePath]")
            {
                // A null logger throws ArgumentNullException before anything is logged.
                this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
                this.method = method;
                this.level = level;
                this.file = file;
                logger.EnterMethod(method, level, file);
            }

            public void Dispose()
            {
                logger.LeaveMethod(method, level, file);
            }
        }

        /// <summary>
        /// Callers normally leave method and file out, so the compiler passes the calling member's
        /// name and source path.
        /// </summary>
        public static IDisposable TrackMethod(this ILogger logger, [CallerMemberName]string method = "[CallerMemberName]", LogEntryLevel level = LogEntryLevel.Debug, [CallerFilePath]string file = "[CallerFilePath]")
        {
            return new MethodTracker(logger, method, level, file);
        }

        /// <summary>
        /// The same with the level first, for callers that pass only a level.
        /// </summary>
        public static IDisposable TrackMethod(this ILogger logger, LogEntryLevel level, [CallerMemberName]string method = "[CallerMemberName]", [CallerFilePath]string file = "[CallerFilePath]")
        {
            return new MethodTracker(logger, method, level, file);
        }
    }
}
