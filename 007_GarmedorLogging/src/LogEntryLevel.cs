namespace Garmedor.Logging
{
    /// <summary>
    /// Severity levels for log entries.
    /// </summary>
    public enum LogEntryLevel
	{
		/// <summary>
		/// Lower values are more severe; a configured level presumably admits values up to itself.
		/// </summary>
		Fatal = 0,
		Error = 1,
		Warning = 2,
		Message = 3,
		Verbose = 4,
		Debug = 5,
	}
}
