namespace Garmedor.Logging
{
    /// <summary>
    /// Interface to simplify the switch of the configuration interface to interface (SICS - io++ standalone version)
    /// </summary>
    public interface ILoggingConfig
    {
        string LoggingDirectory { get; set; }

        string SessionName { get; set; }

        bool   LoggingEnabled { get; set; }

        LogEntryLevel LogLevel { get; set; }

        /// <summary>
        /// The code here does not state the unit.
        /// </summary>
        int     MaxLogFileSize { get; set; }

        int     MaxNumberOfLogFiles { get; set; }

        /// <summary>
        /// Limit passed on as the byte array maximum for dumps; the default is 10000.
        /// </summary>
        int     ByteArrayMaxLength { get; set; }
    }
}
