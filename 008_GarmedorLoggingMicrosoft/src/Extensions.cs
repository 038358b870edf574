using Microsoft.Extensions.Logging;

namespace Garmedor.Logging.Microsoft
{
    internal static class Extensions
    {
        internal static LogEntryLevel ToLogEntryLevel(this LogLevel level)
        {
            // None and any value outside the known levels map to Debug, the same level as Trace,
            // so entries never fail translation.
            switch(level)
            {
                // Trace maps to Debug, the most detailed level; Debug maps to Verbose.
                case LogLevel.Trace: return LogEntryLevel.Debug;
                case LogLevel.Debug: return LogEntryLevel.Verbose;
                case LogLevel.Information: return LogEntryLevel.Message;
                case LogLevel.Warning: return LogEntryLevel.Warning;
                case LogLevel.Error: return LogEntryLevel.Error;
                case LogLevel.Critical: return LogEntryLevel.Fatal;
                case LogLevel.None:
                default: return LogEntryLevel.Debug;
            }
        }
    }
}
