using Microsoft.Extensions.Logging;

namespace Garmedor.Logging.Microsoft
{
    internal static class Extensions
    {
        internal static LogEntryLevel ToLogEntryLevel(this LogLevel level)
        {
            // None and any value outside the known levels map to Canary, the same level as Trace,
            // so entries never fail translation.
            switch(level)
            {
                // Trace has no direct counterpart and maps to Canary; Debug maps to Verbose.
                case LogLevel.Trace: return LogEntryLevel.Canary;
                case LogLevel.Debug: return LogEntryLevel.Verbose;
                case LogLevel.Information: return LogEntryLevel.Info;
                case LogLevel.Warning: return LogEntryLevel.Warning;
                case LogLevel.Error: return LogEntryLevel.Error;
                case LogLevel.Critical: return LogEntryLevel.Critical;
                case LogLevel.None:
                default: return LogEntryLevel.Canary;
            }
        }
    }
}
